using System.Globalization;

namespace Devart.ODBCDac.Units
{
    /// <summary>Unit ODBCClassesUni: the ODBC connection, command, record set and transaction.</summary>
    public sealed class ODBCClassesUni
    {
        /// <summary>Decimal separator of the locale; numbers read as text may carry it.</summary>
        public static char LocaleDecSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
    }
}
