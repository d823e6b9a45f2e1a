/*
 * Builds an ODBC converter manager by calling only the base constructor.
 */
using Borland.Delphi;
using Borland.Vcl;
using Devart.Dac;

namespace Devart.ODBCDac
{
    public partial class TODBCConverterManager : TConverterManager
    {
        public TODBCConverterManager() : base()
        {
        }

    }
}
