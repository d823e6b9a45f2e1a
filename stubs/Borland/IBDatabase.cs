// Stand-in for the rest of IBDatabaseSchema (InterBase Express unit Borland.Vcl.IBDatabase), whose class
// reference is in 004_Devart/src/Borland/Vcl/IBDatabaseSchema_Metaclasses.cs: the schema of a database.
using System;

namespace Borland.Vcl
{
    internal partial class IBDatabaseSchema : TIBSchema, IDisposable
    {
        private TIBDatabase FDatabase;

        public IBDatabaseSchema(TIBDatabase ADatabase) { FDatabase = ADatabase; }

        public void Dispose() { FDatabase = null; }
    }
}
