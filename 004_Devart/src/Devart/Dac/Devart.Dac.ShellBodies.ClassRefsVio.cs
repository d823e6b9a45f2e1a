/*
 * Gives more classes their class references, constructors and small base behaviours. The class
 * references of TCustomDADataSet and TCustomDASQL record the outer class's type handle and create
 * objects for an owner through CreateOf. The thread classes here are created suspended, so callers
 * must start them. TBlob.Clone builds a blob of the same runtime type through reflection and
 * copies either the current data or the data from before the edit. CRBase64 wraps the framework's
 * Base64 conversion and treats null as empty.
 */
using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using Devart.Dac.Units;

namespace Devart.Dac
{
    public partial class TCRCommand
    {
        public partial class CommandClass
        {
            /// <summary>
            /// The base command class hands back the shared base table info class reference;
            /// provider command classes can override this.
            /// </summary>
            public virtual TCRTableInfo.TableInfoClassBase GetTableInfoClass()
            {
                return TCRTableInfo.TableInfoClassBase.Instance;
            }
        }
    }

    public partial class TCustomDADataSet
    {
        /// <summary>
        /// Class reference of the data access datasets.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public class CustomDataSetClassFactory : DelphiClassRef
        {
            /// <summary>
            /// The shared instance is created by a field initializer, so it exists before any use
            /// of the type.
            /// </summary>
            public static CustomDataSetClassFactory Instance = new CustomDataSetClassFactory();

            public CustomDataSetClassFactory()
            {
                FInstanceTypeHandle = typeof(TCustomDADataSet).TypeHandle;
            }

            /// <summary>
            /// Creates a dataset of the referenced class for the given owner by passing the owner
            /// to CreateOf.
            /// </summary>
            public virtual object CreateInstance(Component Owner)
            {
                return CreateOf(Owner);
            }
        }

        /// <summary>
        /// Closes the dataset and releases its prepared statement (NeedClose false keeps it
        /// open).
        /// </summary>
        public virtual void Disconnect(bool NeedClose)
        {
            // With NeedClose false the dataset stays open and only its prepared statement is
            // released; UnPrepare runs in both cases.
            if (NeedClose)
                Close();
            UnPrepare();
        }
    }

    public partial class TCustomDASQL
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public class SqlClassId : DelphiClassRef
        {
            public static SqlClassId Instance = new SqlClassId();

            public SqlClassId()
            {
                FInstanceTypeHandle = typeof(TCustomDASQL).TypeHandle;
            }

            public virtual object CreateInstance(Component Owner)
            {
                return CreateOf(Owner);
            }
        }
    }

    public partial class TCRServerEnumerator
    {
        public partial class ServerEnumeratorFactory
        {
            public object NewInstance()
            {
                return CreateInstance();
            }
        }
    }

    public partial class TCRLoader
    {
        /// <summary>
        /// The base loader ignores RecordCount and prepares as it would without it.
        /// </summary>
        public virtual void Prepare(int RecordCount)
        {
            Prepare();
        }
    }

    public partial class TCRLoaderColumn
    {
        /// <summary>
        /// Takes the data type the column's field type maps to.
        /// </summary>
        public virtual void UpdateDataType(ushort Value)
        {
            FDataType = Value;
        }
    }

    public partial class TDAColumns
    {
        protected internal bool FCreatedFromFields;
    }

    public partial class TCRRecordSet
    {
        /// <summary>
        /// True when the field is one of the encrypted fields of the record set.
        /// </summary>
        public bool GetEncrypted(TFieldDesc FieldDesc, IntPtr RecBuf)
        {
            // A field counts only when its name is among the encrypted fields and GetNull reports
            // a value in RecBuf, so a null value in an encrypted field gives false.
            return FieldIsEncrypted(FieldDesc.Name) && !GetNull(FieldDesc.FieldNo, RecBuf);
        }
    }

    public partial class TProtection
    {
        /// <summary>
        /// 0xFF sets every bit of the low byte, so new protection objects start with all those
        /// action bits on.
        /// </summary>
        protected internal TPActions FActions = (TPActions)0xFF;

        public TPActions Actions
        {
            get { return FActions; }
            set { FActions = value; }
        }
    }

    public partial class TScRandom
    {
        /// <summary>
        /// Seeds the generator from the clock.
        /// </summary>
        public void Randomize()
        {
            // Ticks is a 64-bit count, so the seed is its 8 bytes in the machine's byte order; two
            // calls within the same clock tick give the same seed.
            byte[] Seed = BitConverter.GetBytes(DateTime.Now.Ticks);
            Randomize(Seed, 0, Seed.Length);
        }
    }

    public partial class TBlob
    {
        /// <summary>
        /// Copy of the blob; FromRollback takes the value before the edit in progress,
        /// CloneData false gives an empty blob of the same kind.
        /// </summary>
        public TBlob Clone(bool FromRollback, bool CloneData = true)
        {
            // The copy is built through reflection from the blob's runtime type, which carries the
            // Unicode flag over. Each blob class cloned this way therefore needs a public
            // constructor taking one bool, as TCompressedBlob has.
            TBlob Result = (TBlob)Activator.CreateInstance(GetType(), new object[] { FIsUnicode });
            if (CloneData)
                (FromRollback && FRollback != null ? FRollback : FData).CopyTo(Result.FData);
            return Result;
        }
    }

    public partial class TDAEncryption
    {
        public partial class MetaTDAEncryption
        {
            public static MetaTDAEncryption fbd;
        }
    }

    public partial class TDAParamsInfo
    {
        public partial class MetaTDAParamsInfo
        {
            public static MetaTDAParamsInfo fbb;
        }
    }

    public partial class TCRServicesThread
    {
        protected internal TStrings FList;
        protected internal string FKeywords = "";

        /// <summary>
        /// base(true) creates the thread suspended, so it does nothing until the caller starts it.
        /// </summary>
        public TCRServicesThread(TStrings List, string Keywords) : base(true)
        {
            FList = List;
            FKeywords = Keywords ?? "";
        }
    }

    public partial class TCRServiceNamesThread
    {
        protected internal string FServer = "";
        protected internal TCRServicesThread FServices;
        protected internal string FKeywords = "";

        public TCRServiceNamesThread(string Server, TCRServicesThread Services, string Keywords) : base(true)
        {
            FServer = Server ?? "";
            FServices = Services;
            FKeywords = Keywords ?? "";
        }
    }

    public partial class TDataBuffer
    {
        protected internal int FChunkSize;

        public TDataBuffer(int ChunkSize)
        {
            FChunkSize = ChunkSize;
        }
    }

    public partial class HttpException
    {
        public HttpException() : base()
        {
        }

        public HttpException(string message) : base(message)
        {
        }

        public HttpException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    internal partial class WorkerThread
    {
        protected internal TThreadMethod FExecuteMethod;
        protected internal TThreadMethod FAbortMethod;

        public WorkerThread(TThreadMethod ExecuteMethod, TThreadMethod AbortMethod) : base(true)
        {
            FExecuteMethod = ExecuteMethod;
            FAbortMethod = AbortMethod;
        }

        /// <summary>
        /// Only FExecuteMethod runs on the thread; when none was given, Execute returns at once.
        /// </summary>
        protected internal override void Execute()
        {
            if (FExecuteMethod != null)
                FExecuteMethod();
        }
    }

    public partial class TCRVioHandler
    {
        protected internal string FHostname = "";
        protected internal int FPort;
        protected internal TCRIOHandler FIOHandler;

        public TCRVioHandler(string hostname, int port, TCRIOHandler IOHandler, string SSL_key, string SSL_cert, string SSL_ca)
        {
            FHostname = hostname ?? "";
            FPort = port;
            FIOHandler = IOHandler;
        }
    }

    public partial class TCRVioHttp
    {
        protected internal THttpOptions FHttpOptions;
        protected internal string FHostname = "";
        protected internal int FPort;

        public TCRVioHttp(THttpOptions HttpOptions, AnsiString hostname, int port)
        {
            FHttpOptions = HttpOptions;
            // The host name arrives as an AnsiString and is kept as a converted string.
            FHostname = Borland.Delphi.Units.System.FromAnsiText(hostname);
            FPort = port;
        }
    }

    /// <summary>
    /// TCP transport with SSL: the certificate settings are kept for the secure channel.
    /// </summary>
    public partial class TCRVioTcpSSL
    {
        protected internal string FSSL_key = "";
        protected internal string FSSL_cert = "";
        protected internal string FSSL_ca = "";
        protected internal string FSSL_capath = "";
        protected internal string FSSL_cipher = "";

        public TCRVioTcpSSL(AnsiString hostname, int port, AnsiString SSL_key, AnsiString SSL_cert, AnsiString SSL_ca, AnsiString SSL_capath, AnsiString SSL_cipher)
            : base(Borland.Delphi.Units.System.FromAnsiText(hostname), port)
        {
            FSSL_key = Borland.Delphi.Units.System.FromAnsiText(SSL_key);
            FSSL_cert = Borland.Delphi.Units.System.FromAnsiText(SSL_cert);
            FSSL_ca = Borland.Delphi.Units.System.FromAnsiText(SSL_ca);
            FSSL_capath = Borland.Delphi.Units.System.FromAnsiText(SSL_capath);
            FSSL_cipher = Borland.Delphi.Units.System.FromAnsiText(SSL_cipher);
        }
    }
}

namespace Devart.Dac.Units
{
    /// <summary>
    /// Unit CRVio: the transports' unit (its classes are TCRVio and its descendants).
    /// </summary>
    public sealed class CRVio
    {
        static CRVio()
        {
        }
    }

    /// <summary>
    /// Unit CRBase64: Base64 coding of the HTTP transport.
    /// </summary>
    public sealed class CRBase64
    {
        public static string Encode(byte[] Data)
        {
            // A null array is encoded as an empty string.
            return Convert.ToBase64String(Data ?? new byte[0]);
        }

        public static byte[] Decode(string Text)
        {
            // A null text decodes to an empty array; text that is not valid Base64 makes
            // FromBase64String throw FormatException.
            return Convert.FromBase64String(Text ?? "");
        }
    }
}

namespace Devart.Dac.Units
{
    public sealed partial class DAConsts
    {
        // Messages of the connect string parser, used as format strings by TDAConnectStringBuilder.
        public const string SConnectParamNameMissing = "Parameter name is missing";
        /// <summary>
        /// %s marks where the parameter name goes when the message is formatted.
        /// </summary>
        public const string SConnectParamAddedTwice = "Parameter %s is specified twice";
        public const string SConnectParamNameUnknown = "Unknown parameter %s";
    }
}
