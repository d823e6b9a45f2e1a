/*
 * Instance state of many Dac component classes, plus TCREncryptor.Encrypt, which turns a byte
 * buffer into an encrypted value. Encrypt calls CheckEncryptor first and then sizes its output by
 * the BlockSize of FEncryptor. FDataHeader chooses between a bare padded cipher and a tagged
 * layout. The tagged layout uses a random IV and, for ehTagAndHash, a trailing FHash digest. The
 * result is returned as bytes or as hex text, and the ref Length is rewritten to match.
 */
using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;

namespace Devart.Dac
{
    // Instance fields that the methods of these Dac classes use and their files do not declare.

    public partial class TCRMapRules
    {
        protected internal bool FEnabled;
    }

    public partial class TDAConditions
    {
        protected internal TCustomDADataSet FOwner;
    }

    public partial class TCustomConnectDialog
    {
        protected internal TCustomDAConnection FConnection;
        protected internal TCRServerEnumerator FServerEnumerator;
        /// <summary>
        /// Strings here start as "" rather than null.
        /// </summary>
        protected internal string FCaption = "";
        protected internal TConnectDialogOption FUserNameOption;
        protected internal TConnectDialogOption FPasswordOption;
        protected internal TConnectDialogOption FServerOption;
        protected internal string FConnectButton = "";
        protected internal string FCancelButton = "";
        protected internal string FDialogClass = "";
        protected internal TLabelSet FLabelSet;
        protected internal bool InSetLabelSet;
        protected internal bool FStoreLogInfo;
        protected internal bool FUseServerHistory;
        protected internal bool FSavePassword;
        protected internal bool FNeedConnect;
        protected internal ushort FRetries;
        /// <summary>
        /// Disposed_ flags mark that disposal has already run for the instance.
        /// </summary>
        protected internal bool Disposed_;
    }

    public partial class TDAColumns
    {
        protected internal bool FChangedByUser;
        protected internal bool FInCreation;
    }

    public partial class TDAParamInfo
    {
        protected internal TField FField;
    }

    public partial class TPoolingOptions
    {
        protected internal TCustomDAConnection FOwner;
        protected internal int FMinPoolSize;
        protected internal int FMaxPoolSize;
        protected internal int FConnectionLifetime;
        protected internal bool FValidate;
    }

    public partial class TDAConnectionMapRules
    {
        protected internal TCustomDAConnection FConnection;
    }

    public partial class TDADataSetMapRules
    {
        protected internal TCustomDADataSet FDataSet;
    }

    public partial class THeaderInfo
    {
        protected internal string FLocalAddress = "";
        protected internal string FLocalProgram = "";
        protected internal string FCookie = "";
        protected internal string FReferer = "";
        protected internal string FUserId = "";
        protected internal string FPassword = "";
        protected internal string FProxyUserId = "";
        protected internal string FProxyPassword = "";
    }

    public partial class TCRDataSource
    {
        protected internal bool FDesignCreate;
    }

    public partial class TCREncryptor
    {
        protected internal TSymmetricAlgorithm FEncryptor;
        protected internal THashAlgorithm FHash;
        protected internal TSHA1CryptoServiceProvider FHashSHA1;
        protected internal TMD5CryptoServiceProvider FHashMD5;
        protected internal TCREncryptionAlgorithm FEncryptionAlgorithm;
        protected internal TCRHashAlgorithm FHashAlgorithm;
        protected internal TCRInvalidHashAction FInvalidHashAction;
        protected internal TCREncDataHeader FDataHeader;
        protected internal string FPassword = "";
        /// <summary>
        /// FKey and FKeyFromPassword hold raw key bytes as separate arrays.
        /// </summary>
        protected internal byte[] FKey;
        protected internal byte[] FKeyFromPassword;
        protected internal IntPtr FTmpBuffer;
        protected internal bool Disposed_;
    }

    public partial class TConnectDialogOption
    {
        protected internal TCustomConnectDialog FOwner;
        protected internal TConnectDialogOptionKind FKind;
        protected internal string FCaption = "";
        protected internal int FOrder;
        protected internal bool FVisible;
    }

    public partial class TDAConnectionOptions
    {
        protected internal TCustomDAConnection FOwner;
        protected internal TSortType FDefaultSortType;
        protected internal bool FDisconnectedMode;
        protected internal bool FEnableBCD;
        protected internal bool FEnableFMTBCD;
        protected internal bool FKeepDesignConnected;
        protected internal bool FLocalFailover;
    }

    public partial class TDAEncryptionOptions
    {
        protected internal TCustomDADataSet FOwner;
        protected internal TCREncryptor FEncryptor;
        protected internal string FFields = "";
    }

    public partial class TDAEncryption
    {
        protected internal TCustomDADataSet FOwner;
        protected internal TCREncryptor FEncryptor;
        protected internal string FFields = "";
    }

    public partial class TDAConnectStringBuilder
    {
        protected internal TCustomDAConnection FOwner;
    }

    public partial class TScRandom
    {
        /// <summary>
        /// Each instance creates its own lock when it is constructed, so the lock exists before any
        /// method uses it.
        /// </summary>
        protected internal Borland.Vcl.TCriticalSection FLock = new Borland.Vcl.TCriticalSection();
        protected internal int FCount;
        protected internal int FBasicSeed;
    }

    public partial class TDALoader
    {
        protected internal TCRLoader FILoader;
        protected internal TDAColumns FColumns;
        protected internal TCustomDAConnection FConnection;
        protected internal TDATransaction FTransaction;
        protected internal string FTableName = "";
        /// <summary>
        /// Loading auto-commits unless this default is turned off.
        /// </summary>
        protected internal bool FAutoCommit = true;
        protected internal bool FDesignCreate;
        protected internal TGetColumnDataEvent FOnGetColumnData;
        protected internal TLoaderProgressEvent FOnLoaderProgress;
        protected internal TDAPutDataEvent FOnPutData;
        protected internal bool Disposed_;
    }
}

namespace Devart.Dac
{
    public partial class TCREncryptor
    {
        /// <summary>
        /// Encrypts Length bytes of Data, the inverse of Decrypt: with a tag header the result is
        /// the tag, an 8-byte IV, the encrypted block (4 random bytes, the data length, the data,
        /// padding) and the hash of the data; strings (types 1 and 25) come back as hex text.
        /// </summary>
        public object Encrypt(byte[] Data, ushort DataType, ref uint Length)
        {
            // FEncryptor must be ready before its BlockSize is read, so this check comes first.
            CheckEncryptor();
            int BlockSize = FEncryptor.BlockSize;
            int DataLen = (int)Length;
            byte[] Result;
            if (FDataHeader == TCREncDataHeader.ehNone)
            {
                // Rounds the length up to whole blocks. For example, DataLen 10 with BlockSize 8
                // gives 16, and the 6 extra bytes stay zero. DataLen 0 gives an empty result.
                int Size = (DataLen + BlockSize - 1) / BlockSize * BlockSize;
                Result = new byte[Size];
                Buffer.BlockCopy(Data, 0, Result, 0, DataLen);
                // The IV is reset before encoding, so this value's output does not depend on what
                // was encoded before.
                FEncryptor.ClearIV();
                FEncryptor.EncodeBuffer(Result, 0, Result, 0, Size);
            }
            else
            {
                // HashSize is in bits and the shift turns it into bytes, for example 128 becomes
                // 16. With a tag-only header no room is kept for a hash.
                int HashLen = FDataHeader == TCREncDataHeader.ehTagAndHash ? FHash.HashSize >> 3 : 0;
                // padded so that the body and the hash fill whole blocks, as Decrypt checks
                int Body = (8 + DataLen + HashLen + BlockSize - 1) / BlockSize * BlockSize - HashLen;
                // The layout is 16 tag bytes, 8 IV bytes, Body, then the hash. For example,
                // BlockSize 16, a 16-byte hash and DataLen 5 give Body = (8+5+16+15)/16*16-16 =
                // 16, so the total is 56 bytes.
                Result = new byte[24 + Body + HashLen];
                // The 16-byte tag goes at the front, ahead of the IV.
                System.Runtime.InteropServices.Marshal.Copy(Devart.Dac.Units.CREncryption.PKEY_GUID, Result, 0, 16);
                // Of the 12 random bytes, the first 8 become the IV at offset 16 and the last 4
                // open the body at offset 24.
                byte[] Random = new byte[12];
                using (System.Security.Cryptography.RandomNumberGenerator Rng = System.Security.Cryptography.RandomNumberGenerator.Create())
                    Rng.GetBytes(Random);
                Buffer.BlockCopy(Random, 0, Result, 16, 8);
                Buffer.BlockCopy(Random, 8, Result, 24, 4);
                // The true data length sits at offset 28, in BitConverter's machine byte order, so
                // padding can be told apart from data.
                Buffer.BlockCopy(BitConverter.GetBytes(DataLen), 0, Result, 28, 4);
                // The data starts at 32. Any bytes between it and the hash stay zero as padding.
                Buffer.BlockCopy(Data, 0, Result, 32, DataLen);
                if (HashLen > 0)
                {
                    // Initialize clears earlier state. Only the plain data is hashed, not the
                    // random bytes or the length, and the digest is placed right after Body.
                    FHash.Initialize();
                    FHash.TransformBlock(Data, 0, DataLen);
                    FHash.TransformFinalBlock(null, 0, 0);
                    Buffer.BlockCopy(FHash.Hash, 0, Result, 24 + Body, HashLen);
                }
                // The IV comes from bytes 16 to 23 and is set before encoding. Those bytes are not
                // encoded, so they travel in the clear with the value.
                FEncryptor.SetIVBytes(Result, 16, 8);
                // Only the Body bytes from offset 24 are encoded, in place. The tag, the IV and
                // the hash are left as they are.
                FEncryptor.EncodeBuffer(Result, 24, Result, 24, Body);
            }
            // Length now reports the size of the encrypted output, not of the input.
            Length = (uint)Result.Length;
            if (DataType == 1 || DataType == 25)
            {
                // The text is preallocated at two hex characters per byte, and Length becomes the
                // character count. For example, 56 bytes become 112.
                string Text = new string('0', Result.Length * 2);
                Devart.Dac.Units.CREncryption.BinToHexW(Result, ref Text, Result.Length);
                Length = (uint)Text.Length;
                return Text;
            }
            return Result;
        }
    }
}
