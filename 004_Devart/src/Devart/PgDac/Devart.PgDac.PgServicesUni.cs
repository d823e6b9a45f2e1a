/*
 * Declares a PostgreSQL field type map based on the shared one; its static constructor first runs
 * the PgServicesUni unit initializer.
 */
using Borland.Delphi;
using Devart.Dac;
using System.Runtime.CompilerServices;

namespace Devart.PgDac
{
  [TUnitName("Devart.PgDac.PgServicesUni")]
  public partial class TCustomPgFieldTypeMap : TDAFieldTypeMap
  {
    static TCustomPgFieldTypeMap()
    {
      RuntimeHelpers.RunClassConstructor(typeof (Units.PgServicesUni).TypeHandle);
    }

    public TCustomPgFieldTypeMap()
    {
    }
  }
}
