/*
 * Registers the Oracle provider descriptor with UniProviders and builds two lookup tables for the
 * Oracle SQL formatter. One maps generic function names to Oracle format templates; the other maps
 * macro names to replacement text. Finalization, queued before registering, unregisters the
 * descriptor and frees both lists.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace Devart.UniDac.Oracle.Units
{
    /// <summary>
    /// Registers the Oracle provider and holds the tables that turn generic functions and macros
    /// into Oracle SQL.
    /// </summary>
    public sealed class OracleUniProvider
    {
        internal static TStringList OraFunctions = null;
        internal static TStringList OraMacros = null;

        static OracleUniProvider()
        {
            Borland.Delphi.Units.System.AddFinalizationHandler(Finalization);
            Devart.UniDac.Units.UniProvider.UniProviders.RegisterProvider(TOracleUniProvider.OracleProviderDescriptor.Instance);
            OraFunctions = new TStringList();
            OraFunctions.AddObject("CHAR_LENGTH", "LENGTH(%s)");
            OraFunctions.AddObject("SUBSTRING", "SUBSTR(%s, %s, %s)");
            // CONCAT becomes Oracle's || operator rather than a function call, so arguments a and
            // b give a || b.
            OraFunctions.AddObject("CONCAT", "%s || %s");
            OraFunctions.AddObject("TRIM", "TRIM(%s)");
            // TRUNC drops the time part of SYSDATE, leaving today's date at midnight.
            OraFunctions.AddObject("CURRENT_DATE", "TRUNC(SYSDATE)");
            // (day, 3, x) becomes (x + INTERVAL '3' day).
            OraFunctions.AddObject("DATEADD", "(%2:s + INTERVAL '%1:s' %0:s)");
            // Literal text must match these layouts: four-digit year first and a 24-hour clock.
            OraFunctions.AddObject("__DATE_TIME_LITERAL", "TO_DATE(%s, 'YYYY-MM-DD HH24:MI:SS')");
            OraFunctions.AddObject("__DATE_LITERAL", "TO_DATE(%s, 'YYYY-MM-DD')");
            OraFunctions.AddObject("__TIME_LITERAL", "TO_DATE(%s, 'HH24:MI:SS')");
            OraFunctions.AddObject("TODATE", "TO_DATE(%s)");
            OraFunctions.AddObject("TONUMBER", "TO_NUMBER(%s)");
            OraFunctions.AddObject("TOCHAR", "TO_CHAR(%s)");
            OraMacros = new TStringList();
            OraMacros.AddObject("PROVIDER", "Oracle");
            OraMacros.AddObject("ORACLE", "");
            // Oracle's DATE type also stores a time of day, so DATETIME maps to DATE; DOUBLE and
            // VARCHAR map to NUMBER and VARCHAR2.
            OraMacros.AddObject("DATETIME", "DATE");
            OraMacros.AddObject("DOUBLE", "NUMBER");
            OraMacros.AddObject("VARCHAR", "VARCHAR2");
        }

        public static void Finalization()
        {
            Devart.UniDac.Units.UniProvider.UniProviders.UnRegisterProvider(TOracleUniProvider.OracleProviderDescriptor.Instance);
            OraFunctions.Free();
            OraMacros.Free();
        }
    }
}
