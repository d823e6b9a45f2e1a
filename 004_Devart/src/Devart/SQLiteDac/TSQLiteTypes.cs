using System;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using Devart.SQLiteDac;

namespace Devart.SQLiteDac
{
    [Borland.Delphi.TUnitName("Devart.SQLiteDac.LiteClassesUni")]
    public partial class TSQLiteTypes : System.IDisposable
    {
        internal TSQLiteConnection FConnection;
        protected internal bool Disposed_;

        public TSQLiteTypes(TSQLiteConnection Connection)
        {
            FConnection = Connection;
        }

        public virtual void Dispose()
        {
            Disposed_ = true;
        }

        public void Free()
        {
            TObjectHelper.Free((object)this);
        }

        /// <summary>
        /// The variant type code without the array and by-reference flags, except for a byte
        /// array, which stays varArray | varByte.
        /// </summary>
        public int GetVarType(int VarType)
        {
            if (VarType == 0x2011)
                return VarType;
            return VarType & 0xFFF;
        }

        /// <summary>
        /// The SQLite storage class (1 INTEGER, 2 FLOAT, 3 TEXT, 4 BLOB, 5 NULL) a value of the
        /// variant type is given as; ConvertToText is set when it goes as text in another form.
        /// </summary>
        public int GetSQLiteType(int VarType, ref bool ConvertToText)
        {
            ConvertToText = false;
            switch (VarType)
            {
                case 0:
                case 1:
                    return 5;
                case 2: case 3: case 11: case 16: case 17: case 18: case 19: case 20: case 21:
                    return 1;
                case 4: case 5: case 6:
                    return 2;
                case 8: case 0x100: case 0x102:
                    return 3;
                case 0x2011:
                    return 4;
                default:
                    ConvertToText = true;
                    return 3;
            }
        }

        /// <summary>
        /// A date as 'yyyy-mm-dd hh:nn:ss', any other value as its string, encoded for the database.
        /// </summary>
        public AnsiString ConvertToText(int VarType, object Value)
        {
            string S;
            if (VarType == 7)
                S = Borland.Vcl.Units.SysUtils.FormatDateTime("yyyy-mm-dd hh:nn:ss", (TDateTime)VariantHelper.op_Implicit(Value));
            else
                S = Borland.Vcl.Units.Variants.VarToWideStr(Value);
            return FConnection.EncodeString(S);
        }

        public AnsiString ConvertMemo(object Value)
        {
            return FConnection.EncodeString(Borland.Vcl.Units.Variants.VarToWideStr(Value));
        }

        /// <summary>
        /// The bytes of a byte array, or of the value's string; SQLite copies them (SQLITE_TRANSIENT).
        /// </summary>
        public byte[] ConvertBlob(object Value, ref IntPtr Destructor)
        {
            Destructor = Devart.SQLiteDac.Units.LiteCallUni.SQLITE_TRANSIENT;
            if (Value is byte[])
                return (byte[])Value;
            return Borland.Delphi.Units.System.ToAnsiText(Borland.Vcl.Units.Variants.VarToStr(Value));
        }


        #region Class TSQLiteTypes

        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class SqliteTypesMeta : Borland.Delphi.DelphiClassRef
        {
            public static SqliteTypesMeta Instance;
            /// <summary>
            /// Class reference for TSQLiteTypes; no parent link is set here.
            /// </summary>
            public SqliteTypesMeta()
            {
                FInstanceTypeHandle = typeof(TSQLiteTypes).TypeHandle;
            }
            /// <summary>
            /// Assigns Instance, then runs the TSQLiteTypes static constructor.
            /// </summary>
            static SqliteTypesMeta()
            {
                Instance = new SqliteTypesMeta();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSQLiteTypes).TypeHandle);
            }
            /// <summary>
            /// The new types object is bound to the given SQLite connection.
            /// </summary>
            public virtual object CreateInstance(TSQLiteConnection Connection)
            {
                object result = new TSQLiteTypes(Connection);
                return result;
            }
            
        }

        #endregion

    }
}
