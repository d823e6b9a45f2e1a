/*
 * Adapts a managed comparison delegate to SQLite. The descriptor keeps a TLiteCollation, and
 * DoCollate decodes the two strings SQLite passes and returns the delegate's answer. Registration
 * and removal come from the base descriptor. The metaclass creates descriptors for a connection, a
 * name and a delegate.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using Devart.Dac;
using Devart.SQLiteDac;

namespace Devart.SQLiteDac
{
    [Borland.Delphi.TUnitName("Devart.SQLiteDac.LiteCollationUni")]
    public partial class TLiteCollationDesc : TCustomLiteCollationDesc
    {
        /// <summary>
        /// Called on every comparison that SQLite makes with this collation.
        /// </summary>
        internal TLiteCollation FLiteCollation;

        public TLiteCollationDesc(TCRConnection Connection, string Name, TLiteCollation LiteCollation) : base(Connection, Name)
        {
            FLiteCollation = LiteCollation;
        }

        /// <summary>
        /// SQLite hands both strings as UTF-8 bytes with their lengths; they are compared as text.
        /// </summary>
        protected internal override int DoCollate(int StrSize1, IntPtr pStr1, int StrSize2, IntPtr pStr2)
        {
            // A negative size counts as empty, so StrSize1 = -1 gives a zero-length array instead
            // of an OverflowException from new byte[-1].
            byte[] B1 = new byte[StrSize1 < 0 ? 0 : StrSize1];
            byte[] B2 = new byte[StrSize2 < 0 ? 0 : StrSize2];
            // Copying is skipped for empty strings, so a zero-length string that arrives with a
            // null pointer is never read.
            if (B1.Length > 0)
                Marshal.Copy(pStr1, B1, 0, B1.Length);
            if (B2.Length > 0)
                Marshal.Copy(pStr2, B2, 0, B2.Length);
            // Invalid UTF-8 bytes decode to U+FFFD; the delegate's result is returned as it is.
            return FLiteCollation(System.Text.Encoding.UTF8.GetString(B1), System.Text.Encoding.UTF8.GetString(B2));
        }


        #region Class TLiteCollationDesc

        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class CollationDescMeta : TCustomLiteCollationDesc.CustomCollationDescMeta
        {
            public static new CollationDescMeta Instance;
            public CollationDescMeta()
            {
                FInstanceTypeHandle = typeof(TLiteCollationDesc).TypeHandle;
                FClassParent = TCustomLiteCollationDesc.CustomCollationDescMeta.Instance;
            }
            static CollationDescMeta()
            {
                Instance = new CollationDescMeta();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TLiteCollationDesc).TypeHandle);
            }
            public virtual object CreateInstance(Devart.Dac.TCRConnection Connection, System.String Name, Devart.SQLiteDac.TLiteCollation LiteCollation)
            {
                object result = new TLiteCollationDesc(Connection, Name, LiteCollation);
                return result;
            }
            
        }

        #endregion

    }
}
