/*
 * Declares two native-call signatures that take a database handle, a database-name pointer, a key
 * buffer and its size, and return an int status.
 */
namespace Devart.SQLiteDac {
    using System;
    using System.Data.Common;
    using Borland.Delphi;
    using Borland.Vcl;
    using Devart.Dac;
    using Devart.SQLiteDac.Units;
    
    
    public delegate int _sqlite3_key_v2(System.IntPtr pSQLite, System.IntPtr zDbName, System.IntPtr key, int size);
    
    public delegate int _sqlite3_rekey_v2(System.IntPtr pSQLite, System.IntPtr zDbName, System.IntPtr newkey, int size);
}
