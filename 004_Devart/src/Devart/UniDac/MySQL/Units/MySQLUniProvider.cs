/*
 * Registers the MySQL provider descriptor with UniProviders and builds two lookup tables for the
 * MySQL SQL formatter. One maps generic function names to MySQL format templates; the other maps
 * macro names to replacement text. Finalization, queued before the descriptor is registered,
 * unregisters it and frees both lists.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace Devart.UniDac.MySQL.Units
{
    /// <summary>
    /// Registers the MySQL provider and holds the tables that turn generic functions and macros
    /// into MySQL SQL.
    /// </summary>
    public sealed class MySQLUniProvider
    {
        internal static TStringList MyFunctions = null;
        internal static TStringList MyMacros = null;

        static MySQLUniProvider()
        {
            Borland.Delphi.Units.System.AddFinalizationHandler(Finalization);
            Devart.UniDac.Units.UniProvider.UniProviders.RegisterProvider(TMySQLUniProvider.ProviderDescriptor.Default2);
            MyFunctions = new TStringList();
            // Templates take %s placeholders filled in argument order; CURRENT_DATE takes none,
            // and DATEADD reorders its arguments with positional %n:s forms.
            MyFunctions.AddObject("CHAR_LENGTH", "CHAR_LENGTH(%s)");
            MyFunctions.AddObject("SUBSTRING", "SUBSTRING(%s, %s, %s)");
            MyFunctions.AddObject("CONCAT", "CONCAT(%s, %s)");
            MyFunctions.AddObject("TRIM", "TRIM(%s)");
            MyFunctions.AddObject("CURRENT_DATE", "CURDATE()");
            // (day, 3, x) becomes DATE_ADD(x, INTERVAL 3 day).
            MyFunctions.AddObject("DATEADD", "DATE_ADD(%2:s, INTERVAL %1:s %0:s)");
            MyFunctions.AddObject("__DATE_TIME_LITERAL", "CAST(%s AS DATETIME)");
            MyFunctions.AddObject("__DATE_LITERAL", "CAST(%s AS DATE)");
            MyFunctions.AddObject("__TIME_LITERAL", "CAST(%s AS TIME)");
            MyFunctions.AddObject("TODATE", "CAST(%s AS DATETIME)");
            // DECIMAL(65,30) allows 65 digits in all, 30 of them after the decimal point.
            MyFunctions.AddObject("TONUMBER", "CAST(%s AS DECIMAL(65,30))");
            MyFunctions.AddObject("TOCHAR", "CAST(%s AS CHAR)");
            MyMacros = new TStringList();
            MyMacros.AddObject("PROVIDER", "MySQL");
            // The MYSQL macro expands to an empty value, unlike PROVIDER, which expands to the
            // provider's name.
            MyMacros.AddObject("MYSQL", "");
            MyMacros.AddObject("DATETIME", "DATETIME");
            MyMacros.AddObject("DOUBLE", "DOUBLE");
            MyMacros.AddObject("VARCHAR", "VARCHAR");
        }

        public static void Finalization()
        {
            Devart.UniDac.Units.UniProvider.UniProviders.UnRegisterProvider(TMySQLUniProvider.ProviderDescriptor.Default2);
            // Freed after unregistering; formatters created earlier still reference these lists.
            MyFunctions.Free();
            MyMacros.Free();
        }
    }
}
