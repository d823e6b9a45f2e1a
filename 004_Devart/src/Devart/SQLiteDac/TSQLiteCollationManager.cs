/*
 * Keeps the default collations registered on a SQLite connection. RegisterDefaultCollations first
 * removes and frees whatever it registered before, then creates, lists and registers one
 * descriptor. The list therefore holds exactly one entry after that call, even when registration
 * throws. UnRegisterDefaultCollations and Dispose both empty the list, but only
 * UnRegisterDefaultCollations removes the collations from SQLite.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using Devart.Dac;

namespace Devart.SQLiteDac
{
    [Borland.Delphi.TUnitName("Devart.SQLiteDac.LiteCollationUni")]
    public partial class TSQLiteCollationManager : System.IDisposable
    {
        internal TCRConnection FConnection;
        /// <summary>
        /// Owns the descriptors it holds: each one is freed when the list is cleared.
        /// </summary>
        internal System.Collections.Generic.List<TCustomLiteCollationDesc> FDefaultCollations = new System.Collections.Generic.List<TCustomLiteCollationDesc>();
        protected internal bool Disposed_;

        public TSQLiteCollationManager(TCRConnection Connection)
        {
            FConnection = Connection;
        }

        /// <summary>
        /// Registers the unit's default collation, UNICODE_NOCASE (case-insensitive Unicode
        /// comparison), on the open connection.
        /// </summary>
        public void RegisterDefaultCollations()
        {
            UnRegisterDefaultCollations();
            TLiteCollationDesc Desc = new TLiteCollationDesc(FConnection, "UNICODE_NOCASE", Devart.SQLiteDac.Units.LiteCollationUni.DefaultUnicodeNoCase);
            // Added before registering, so if RegisterCollation throws, the descriptor stays in
            // the list and is freed by the next unregister or by Dispose.
            FDefaultCollations.Add(Desc);
            Desc.RegisterCollation();
        }

        public void UnRegisterDefaultCollations()
        {
            for (int i = 0; i < FDefaultCollations.Count; i++)
            {
                // Each collation is removed from SQLite before its descriptor is freed; on a
                // closed connection the removal does nothing, and the descriptor is still freed.
                FDefaultCollations[i].UnregisterCollation();
                FDefaultCollations[i].Free();
            }
            FDefaultCollations.Clear();
        }

        public virtual void Dispose()
        {
            // The flag makes a second Dispose do nothing.
            if (!Disposed_)
            {
                for (int i = 0; i < FDefaultCollations.Count; i++)
                    FDefaultCollations[i].Free();
                FDefaultCollations.Clear();
                Disposed_ = true;
            }
        }

        public void Free()
        {
            TObjectHelper.Free((object)this);
        }


        #region Class TSQLiteCollationManager

        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class SqliteCollationManagerMeta : Borland.Delphi.DelphiClassRef
        {
            public static SqliteCollationManagerMeta Instance;
            public SqliteCollationManagerMeta()
            {
                FInstanceTypeHandle = typeof(TSQLiteCollationManager).TypeHandle;
            }
            static SqliteCollationManagerMeta()
            {
                Instance = new SqliteCollationManagerMeta();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSQLiteCollationManager).TypeHandle);
            }
            public virtual object CreateInstance(Devart.Dac.TCRConnection Connection)
            {
                object result = new TSQLiteCollationManager(Connection);
                return result;
            }
            
        }

        #endregion

    }
}
