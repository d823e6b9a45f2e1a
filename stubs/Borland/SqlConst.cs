// Stand-in for the Delphi for .NET unit Borland.Vcl.SqlConst: the messages of dbExpress, as far as the
// code loads them (System.LoadResString(typeof(SqlConst), "Borland.Vcl.SqlConst:SActiveTrans")).
using Borland.Delphi;

namespace Borland.Vcl.Units
{
    /// <summary>Unit class of SqlConst (owner of the dbExpress messages).</summary>
    [TUnitName("Borland.Vcl.SqlConst")]
    public static class SqlConst
    {
        public const string SActiveTrans = "A user transaction is already in progress";
    }
}
