/*
 * Base for SQLite collations: it keeps a connection and a collation name, and registers or removes
 * that name on the connection's database handle. RegisterCollation gives SQLite a GCHandle to this
 * object together with one shared native callback. Through these, the subclass's DoCollate
 * receives the sizes and pointers of the two strings being compared. UnregisterCollation registers
 * the same name again with null pointers. The file also declares the holder struct for the
 * callback delegate and the descriptor's metaclass object.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using Devart.Dac;

namespace Devart.SQLiteDac
{
    [Borland.Delphi.TUnitName("Devart.SQLiteDac.LiteCollationUni")]
    public abstract partial class TCustomLiteCollationDesc : System.IDisposable
    {
        /// <summary>
        /// Cast to TSQLiteConnection in both registration methods to reach its API, its database
        /// handle and its string encoding.
        /// </summary>
        internal TCRConnection FConnection;
        internal string FName;
        protected internal bool Disposed_;

        public TCustomLiteCollationDesc(TCRConnection Connection, string Name)
        {
            FConnection = Connection;
            FName = Name;
        }

        /// <summary>
        /// Receives the byte sizes and pointers of the two strings; SQLite reads the result by its
        /// sign: negative, zero or positive.
        /// </summary>
        protected internal abstract int DoCollate(int StrSize1, IntPtr pStr1, int StrSize2, IntPtr pStr2);

        /// <summary>
        /// Registers the collation with SQLite (UTF-8 text); the handle of this object is the user
        /// data that the shared callback finds it by.
        /// </summary>
        protected internal void RegisterCollation()
        {
            TSQLiteConnection Connection = FConnection as TSQLiteConnection;
            // The name is encoded by the connection and then copied as a NUL-terminated ANSI
            // string into unmanaged memory; SQLite keeps its own copy of the name, so the finally
            // block can free the buffer right after the call.
            IntPtr name = Marshal.StringToHGlobalAnsi(Borland.Delphi.Units.System.AnsiBytesToString(Connection.EncodeString(FName, true).Data));
            // A Normal GCHandle keeps this object from being collected for as long as the handle
            // exists, even with no other managed reference to it.
            IntPtr self = GCHandle.ToIntPtr(GCHandle.Alloc((object)this, GCHandleType.Normal));
            try
            {
                // The result code goes to Connection.Check; whatever Check does, the finally block
                // still frees the name buffer.
                Connection.Check(Connection.API.sqlite3_create_collation(Connection.API.SQLite, name, Devart.SQLiteDac.Units.LiteCallUni.SQLITE_UTF8, self,
                    Marshal.GetFunctionPointerForDelegate((Delegate)Devart.SQLiteDac.Units.LiteCollationUni.HCallBackLiteCollation.Target)));
            }
            finally
            {
                Marshal.FreeHGlobal(name);
            }
        }

        /// <summary>
        /// Registering with a null compare function removes the collation; nothing is done when
        /// the connection is closed.
        /// </summary>
        protected internal void UnregisterCollation()
        {
            TSQLiteConnection Connection = FConnection as TSQLiteConnection;
            if (!Connection.GetConnected())
                return;
            IntPtr name = Marshal.StringToHGlobalAnsi(Borland.Delphi.Units.System.AnsiBytesToString(Connection.EncodeString(FName, true).Data));
            Connection.API.sqlite3_create_collation(Connection.API.SQLite, name, Devart.SQLiteDac.Units.LiteCallUni.SQLITE_UTF8, IntPtr.Zero, IntPtr.Zero);
            Marshal.FreeHGlobal(name);
        }

        public string Name
        {
            get { return FName; }
        }

        public virtual void Dispose()
        {
            // Only marks the object as disposed.
            Disposed_ = true;
        }

        public void Free()
        {
            TObjectHelper.Free((object)this);
        }


        #region Class TCustomLiteCollationDesc

        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class CustomCollationDescMeta : Borland.Delphi.DelphiClassRef
        {
            public static CustomCollationDescMeta Instance;
            public CustomCollationDescMeta()
            {
                FInstanceTypeHandle = typeof(TCustomLiteCollationDesc).TypeHandle;
            }
            static CustomCollationDescMeta()
            {
                Instance = new CustomCollationDescMeta();
                // Runs TCustomLiteCollationDesc's static constructor once Instance is set.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomLiteCollationDesc).TypeHandle);
            }
            public virtual object CreateInstance(Devart.Dac.TCRConnection Connection, System.String Name)
            {
                object result = System.Activator.CreateInstance(typeof(TCustomLiteCollationDesc), Connection, Name);
                return result;
            }
            public virtual object CreateInstance()
            {
                object result = System.Activator.CreateInstance(typeof(TCustomLiteCollationDesc));
                return result;
            }
            
        }

        #endregion

    }
}

namespace Devart.SQLiteDac
{
    /// <summary>
    /// Holds the collation callback delegate so its native entry point can be read.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct CollationCallBackHolder
    {
        public TCallBackLiteCollation Ptr;
    }
}
