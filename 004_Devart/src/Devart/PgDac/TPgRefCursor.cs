/*
 * Represents a cursor by its name on a TPgSQLConnection. The name and connection are set directly
 * or copied from another instance. Fetching is permitted only while a non-empty name is held.
 */
using System.Runtime.CompilerServices;

using Borland.Delphi.Units;
using Borland.Delphi;

using Devart;
using Devart.PgDac;
using Devart.PgDac.Units;

namespace Devart.PgDac
{
  [TUnitName("Devart.PgDac.PgObjectsUni")]
  public partial class TPgRefCursor : TPgCursor
  {
    internal TPgSQLConnection FConnection;
    internal string FCursorName;

    public override void Dispose()
    {
      if (!Disposed_)
      {
        base.Dispose();
        Disposed_ = true;
      }
    }

    /// <summary>
    /// Source must actually be a TPgRefCursor, because both fields are read through a cast; only
    /// the name and the connection are copied.
    /// </summary>
    public void Assign(TPgCursor Source)
    {
      FCursorName = ((TPgRefCursor) Source).CursorName;
      FConnection = ((TPgRefCursor) Source).FConnection;
    }

    public void Assign(TPgSQLConnection Connection, string CursorName)
    {
      FConnection = Connection;
      FCursorName = CursorName;
    }

    public override bool CanFetch()
    {
      bool Result;
      
      // A null or empty name means no cursor is bound, so fetching is refused.
      Result = !string.IsNullOrEmpty(FCursorName);
      
      return Result;
    }

    [System.ComponentModel.Browsable(false)]
    public string CursorName
    {
      get
      {
        string Result;
        
        Result = FCursorName;
        
        return Result;
      }
    }

    /// <summary>
    /// Forces the PgObjectsUni class constructor to run before this type is first used.
    /// </summary>
    static TPgRefCursor()
    {
      RuntimeHelpers.RunClassConstructor(typeof(PgObjectsUni).TypeHandle);
    }
  }
}
