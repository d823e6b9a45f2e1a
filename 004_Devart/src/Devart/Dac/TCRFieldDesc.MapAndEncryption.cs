/*
 * Extends a field descriptor with database-side type details, mapping settings, an on-demand
 * converter, table info, a default expression and encryption callbacks. ActualNameQuoted caches
 * the field name in a two-slot array, one slot per QuoteNames value. The constructor allocates
 * that array and sets the map and encryption markers to -1. Assign copies the database and mapping
 * settings from another TCRFieldDesc. The Encryptor and Decryptor events each hold one handler,
 * guarded by the instance lock.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Devart.Dac
{
    public partial class TCRFieldDesc : TFieldDesc
    {
        public virtual string ActualNameQuoted(TSQLInfo SQLInfo, bool QuoteNames)
        {
            string result;
            // Slot 0 serves QuoteNames false and slot 1 serves true. A null or empty slot counts
            // as not yet computed, so an empty result is recomputed on every call. The cache is
            // keyed only by QuoteNames, not by the SQLInfo passed in.
            if (!string.IsNullOrEmpty(FActualNameQuoted[QuoteNames ? 1 : 0]))
            {
                result = FActualNameQuoted[QuoteNames ? 1 : 0];
            }
            else
            {
                // Even when QuoteNames is false, the name is quoted if SQLInfo reports it needs
                // quotes. For example, a name that needs no quotes is stored unchanged in slot 0,
                // while a call with QuoteNames true stores SQLInfo.Quote(name) in slot 1.
                if (QuoteNames || SQLInfo.QuotesNeeded(ActualName))
                {
                    result = SQLInfo.Quote(ActualName);
                }
                else
                {
                    result = ActualName;
                }
                FActualNameQuoted[QuoteNames ? 1 : 0] = result;
            }
            return result;
        }

        [Browsable(false)]
        public TCRTableInfo TableInfo
        {
            get { return FTableInfo; }
            set { FTableInfo = value; }
        }

        [Browsable(false)]
        public string DefaultExpr
        {
            get { return FDefaultExpr; }
            set { FDefaultExpr = value; }
        }

        public TCRFieldDesc(TData.MetaClass RecordSetClass) : base(RecordSetClass)
        {
            // Two entries are needed because ActualNameQuoted indexes this array by QuoteNames.
            FActualNameQuoted = new string[2];
            FDBType = 0;
            FDBLength = 0;
            FDBScale = 0;
            FMapRule = null;
            // MapLength and MapScale start at -1 here, and FEncryptState is also set to -1 below.
            FMapLength = -1;
            FMapScale = -1;
            FOnDemandConverter = null;
            FEncryptState = -1;
        }

        public override void Assign(TFieldDesc FieldDesc)
        {
            base.Assign(FieldDesc);
            // The copy below expects the source to be a TCRFieldDesc.
            if (!(FieldDesc is TCRFieldDesc))
            {
                Borland.Delphi.Units.System._Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\CRAccess.pas", 2641);
            }
            // Only the database type, length, scale, map settings and converter are copied; table
            // info, default expression, encryption handlers and EncryptState are left as they are.
            DBType = (FieldDesc as TCRFieldDesc).DBType;
            DBLength = (FieldDesc as TCRFieldDesc).DBLength;
            DBScale = (FieldDesc as TCRFieldDesc).DBScale;
            MapRule = (FieldDesc as TCRFieldDesc).MapRule;
            MapLength = (FieldDesc as TCRFieldDesc).MapLength;
            MapScale = (FieldDesc as TCRFieldDesc).MapScale;
            OnDemandConverter = (FieldDesc as TCRFieldDesc).OnDemandConverter;
        }

        /// <summary>
        /// Read-only; this class exposes no setter for it.
        /// </summary>
        [Browsable(false)]
        public bool IsNational
        {
            get { return FIsNational; }
        }

        [Browsable(false)]
        public int DBLength
        {
            get { return FDBLength; }
            set { FDBLength = value; }
        }

        [Browsable(false)]
        public int DBScale
        {
            get { return FDBScale; }
            set { FDBScale = value; }
        }

        [Browsable(false)]
        public ushort DBType
        {
            get { return FDBType; }
            set { FDBType = value; }
        }

        [Browsable(false)]
        public TCRMapRule MapRule
        {
            get { return FMapRule; }
            set { FMapRule = value; }
        }

        [Browsable(false)]
        public int MapLength
        {
            get { return FMapLength; }
            set { FMapLength = value; }
        }

        [Browsable(false)]
        public int MapScale
        {
            get { return FMapScale; }
            set { FMapScale = value; }
        }

        [Browsable(false)]
        public TOnDemandConverter OnDemandConverter
        {
            get { return FOnDemandConverter; }
            set { FOnDemandConverter = value; }
        }

        /// <summary>
        /// Synchronized methods lock on the instance, so these accessors and the event accessors
        /// serialize against each other.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TEncryptionMethod get_Encryptor()
        {
            return FEncryptor;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_Encryptor(TEncryptionMethod Value)
        {
            FEncryptor = Value;
        }

        /// <summary>
        /// Adding a handler replaces any stored one instead of combining with it, so at most one
        /// encryptor is kept.
        /// </summary>
        [Browsable(false)]
        public event TEncryptionMethod Encryptor
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_Encryptor(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Removal clears the handler only when the same delegate instance is stored; an
                // equal but distinct delegate leaves it in place.
                if (ReferenceEquals(get_Encryptor(), value))
                {
                    set_Encryptor(null);
                }
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDecryptionMethod get_Decryptor()
        {
            return FDecryptor;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_Decryptor(TDecryptionMethod Value)
        {
            FDecryptor = Value;
        }

        /// <summary>
        /// Like Encryptor, adding replaces the single stored decryptor.
        /// </summary>
        [Browsable(false)]
        public event TDecryptionMethod Decryptor
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_Decryptor(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (ReferenceEquals(get_Decryptor(), value))
                {
                    set_Decryptor(null);
                }
            }
        }

        [Browsable(false)]
        public int EncryptState
        {
            get { return FEncryptState; }
            set { FEncryptState = value; }
        }
    }
}
