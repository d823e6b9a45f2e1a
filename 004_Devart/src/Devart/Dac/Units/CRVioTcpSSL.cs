/*
 * Loads the OpenSSL client DLLs and declares P/Invoke bindings into ssleay32.dll and libeay32.dll
 * for TLS contexts, sessions, Diffie-Hellman parameters and X509 certificate data. The static
 * constructor fills the fixed DH bytes and forces the class constructors of the units it depends
 * on. It then hands Finalization, wrapped in a _FinalizeHandler, to a System unit helper, and
 * calls ResetSslState to clear the handles and DLL names and create SSLInitLock. Callers go
 * through InitSSLLib, which takes that lock and calls LoadSSLLib only when LoadedSSLLib reports a
 * missing handle. vio_set_cert_stuff installs a PEM certificate and key into an SSL_CTX, and
 * get_dh512 builds a DH structure from DhPrime and DhGenerator.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Devart.Dac.Units
{
    public sealed class CRVioTcpSSL
    {
        /// <summary>
        /// Mode value for SSL_CTX_set_verify; with OpenSSL's SSL_VERIFY_NONE a client handshake
        /// goes on whatever the peer certificate check returns.
        /// </summary>
        public const byte SSL_VERIFY_NONE = (byte)0;
        /// <summary>
        /// Command number for SSL_CTX_ctrl that, in OpenSSL, installs temporary DH parameters such
        /// as the pointer get_dh512 returns.
        /// </summary>
        public const byte SSL_CTRL_SET_TMP_DH = (byte)3;

        /// <summary>
        /// File names LoadSSLLib loads; it puts in the default names when its check against ""
        /// returns zero, and SSLEAY32DLL becomes libssl32.dll if ssleay32.dll fails to load.
        /// </summary>
        public static string LIBEAY32DLL;
        public static string SSLEAY32DLL;

        public static bool ssl_algorithms_added;

        public static bool ssl_error_strings_loaded;

        /// <summary>
        /// Module handles from LoadLibraryEx, where zero means not loaded; LoadedSSLLib needs both
        /// positive, and ResetSslState and Finalization set them back to zero.
        /// </summary>
        internal static int hlibeay;
        internal static int hssleay;

        /// <summary>
        /// Created by ResetSslState, entered by InitSSLLib and freed by Finalization.
        /// </summary>
        internal static TCriticalSection SSLInitLock;

        /// <summary>
        /// Fixed bytes pinned and read by get_dh512, which passes lengths 1 and 64 to BN_bin2bn;
        /// those lengths must stay equal to the array sizes set in the static constructor.
        /// </summary>
        internal static byte[] DhGenerator;
        internal static byte[] DhPrime;

        #region External Methods

        /// <summary>
        /// SSL_read and SSL_write move len bytes through the unmanaged memory at pBuf, so the
        /// caller must pass pinned or native memory; a result of zero or less is classified by
        /// SSL_get_error.
        /// </summary>
        [DllImport("ssleay32.dll", EntryPoint = "SSL_write", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SSL_write(
            IntPtr s,
            IntPtr pBuf,
            int len);

        [DllImport("ssleay32.dll", EntryPoint = "SSL_read", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SSL_read(
            IntPtr s,
            IntPtr pBuf,
            int len);

        [DllImport("ssleay32.dll", EntryPoint = "SSL_get_error", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SSL_get_error(
            [In] IntPtr s,
            int ret_code);

        [DllImport("ssleay32.dll", EntryPoint = "SSL_free", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SSL_free(
            IntPtr s);

        [DllImport("ssleay32.dll", EntryPoint = "SSL_load_error_strings", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SSL_load_error_strings();

        [DllImport("ssleay32.dll", EntryPoint = "TLSv1_client_method", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr TLSv1_client_method();

        /// <summary>
        /// SSL_library_init, SSL_load_error_strings and OPENSSL_add_all_algorithms_noconf are
        /// process-wide OpenSSL setup calls made before any SSL_CTX_new.
        /// </summary>
        [DllImport("ssleay32.dll", EntryPoint = "SSL_library_init", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SSL_library_init();

        [DllImport("ssleay32.dll", EntryPoint = "SSL_CTX_new", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr SSL_CTX_new(IntPtr meth);

        [DllImport("ssleay32.dll", EntryPoint = "SSL_CTX_set_cipher_list", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SSL_CTX_set_cipher_list(
            IntPtr actx,
            [In] AnsiString str);

        [DllImport("ssleay32.dll", EntryPoint = "SSL_new", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr SSL_new(IntPtr s);

        [DllImport("ssleay32.dll", EntryPoint = "SSL_clear", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SSL_clear(IntPtr s);

        [DllImport("ssleay32.dll", EntryPoint = "SSL_SESSION_set_timeout", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SSL_SESSION_set_timeout(
            IntPtr s,
            uint t);

        [DllImport("ssleay32.dll", EntryPoint = "SSL_get_session", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr SSL_get_session([In] IntPtr s);

        /// <summary>
        /// fd is the socket handle; after this the SSL object reads and writes that socket itself.
        /// </summary>
        [DllImport("ssleay32.dll", EntryPoint = "SSL_set_fd", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SSL_set_fd(
            IntPtr s,
            int fd);

        [DllImport("ssleay32.dll", EntryPoint = "SSL_set_connect_state", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SSL_set_connect_state(IntPtr s);

        [DllImport("ssleay32.dll", EntryPoint = "SSL_do_handshake", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SSL_do_handshake(IntPtr s);

        [DllImport("ssleay32.dll", EntryPoint = "SSL_CTX_set_verify", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SSL_CTX_set_verify(
            IntPtr actx,
            int mode,
            IntPtr acallback);

        [DllImport("ssleay32.dll", EntryPoint = "SSL_CTX_load_verify_locations", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SSL_CTX_load_verify_locations(
            IntPtr actx,
            [In] AnsiString CAfile,
            [In] AnsiString CApath);

        [DllImport("ssleay32.dll", EntryPoint = "SSL_CTX_set_default_verify_paths", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SSL_CTX_set_default_verify_paths(IntPtr actx);

        [DllImport("ssleay32.dll", EntryPoint = "SSL_CTX_use_certificate_file", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SSL_CTX_use_certificate_file(
            IntPtr actx,
            [In] AnsiString afile,
            int atype);

        [DllImport("ssleay32.dll", EntryPoint = "SSL_CTX_use_PrivateKey_file", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SSL_CTX_use_PrivateKey_file(
            IntPtr actx,
            [In] AnsiString afile,
            int atype);

        [DllImport("ssleay32.dll", EntryPoint = "SSL_CTX_check_private_key", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SSL_CTX_check_private_key([In] IntPtr actx);

        [DllImport("libeay32.dll", EntryPoint = "DH_new", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr DH_new();

        [DllImport("libeay32.dll", EntryPoint = "DH_free", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int DH_free(IntPtr dh);

        [DllImport("libeay32.dll", EntryPoint = "OPENSSL_add_all_algorithms_noconf", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void OPENSSL_add_all_algorithms_noconf();

        /// <summary>
        /// With ret as IntPtr.Zero, BN_bin2bn allocates a new BIGNUM from len big-endian bytes at s
        /// and returns IntPtr.Zero on failure.
        /// </summary>
        [DllImport("libeay32.dll", EntryPoint = "BN_bin2bn", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr BN_bin2bn(
            [In] IntPtr s,
            int len,
            IntPtr ret);

        [DllImport("libeay32.dll", EntryPoint = "X509_get_subject_name", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr X509_get_subject_name(IntPtr a);

        [DllImport("libeay32.dll", EntryPoint = "X509_NAME_oneline", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern AnsiString X509_NAME_oneline(
            IntPtr a,
            AnsiString buf,
            int size);

        [DllImport("libeay32.dll", EntryPoint = "X509_STORE_CTX_get_error_depth", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int X509_STORE_CTX_get_error_depth(IntPtr actx);

        [DllImport("libeay32.dll", EntryPoint = "X509_STORE_CTX_get_error", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int X509_STORE_CTX_get_error(IntPtr actx);

        [DllImport("libeay32.dll", EntryPoint = "X509_STORE_CTX_get_current_cert", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr X509_STORE_CTX_get_current_cert(IntPtr actx);

        /// <summary>
        /// Generic control entry; with a1 set to SSL_CTRL_SET_TMP_DH, adh carries the DH pointer.
        /// </summary>
        [DllImport("ssleay32.dll", EntryPoint = "SSL_CTX_ctrl", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SSL_CTX_ctrl(
            IntPtr actx,
            int a1,
            int a2,
            IntPtr adh);

        [DllImport("libeay32.dll", EntryPoint = "X509_get_issuer_name", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr X509_get_issuer_name(IntPtr a);

        #endregion External Methods

        /// <summary>
        /// Returns 1 on success and 0 at the first failing step; file type 1 is PEM in OpenSSL.
        /// When the check on cert_file returns zero, nothing is loaded and the result is still 1.
        /// </summary>
        public static int vio_set_cert_stuff(IntPtr ctx, [In] AnsiString cert_file, AnsiString key_file)
        {
            int result;

            result = 0;
            if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Borland.Delphi.Units.System.__n295aa26e710f203661a48328(cert_file.Data), "") != 0)
            {
                if (SSL_CTX_use_certificate_file(ctx, cert_file, 1) <= 0)
                {
                    return result;
                }

                // When the same check on key_file returns zero, the key is read from cert_file, so
                // one PEM file can hold both certificate and key.
                if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Borland.Delphi.Units.System.__n295aa26e710f203661a48328(key_file.Data), "") == 0)
                {
                    key_file = cert_file;
                }

                // SSL_CTX_check_private_key tests that the loaded key matches the certificate's
                // public key; a mismatch gives 0 here.
                if (SSL_CTX_use_PrivateKey_file(ctx, key_file, 1) <= 0 ||
                    SSL_CTX_check_private_key(ctx) == 0)
                {
                    return result;
                }
            }

            result = 1;

            return result;
        }

        /// <summary>
        /// Returns an unmanaged DH pointer, or IntPtr.Zero if either number or the DH structure
        /// could not be created; DH_free releases it.
        /// </summary>
        public static IntPtr get_dh512()
        {
            IntPtr result;
            IntPtr dh;
            IntPtr p;
            IntPtr g;
            IntPtr pp;
            IntPtr pg;

            result = IntPtr.Zero;

            // The arrays stay pinned only while BN_bin2bn runs; it copies the bytes into the new
            // BIGNUMs, so p and g stay valid after unpinning.
            GCHandle gch3 = GCHandle.Alloc(DhGenerator, GCHandleType.Pinned);
            GCHandle gch4 = GCHandle.Alloc(DhPrime, GCHandleType.Pinned);

            pp = Marshal.UnsafeAddrOfPinnedArrayElement(DhPrime, 0);
            pg = Marshal.UnsafeAddrOfPinnedArrayElement(DhGenerator, 0);

            try
            {
                // 64 bytes give a 512-bit prime; the generator is read from the single byte of
                // DhGenerator.
                p = BN_bin2bn(pp, 64, IntPtr.Zero);
                g = BN_bin2bn(pg, 1, IntPtr.Zero);
            }
            finally
            {
                if (gch3.IsAllocated)
                    gch3.Free();
                if (gch4.IsAllocated)
                    gch4.Free();
            }

            if (p != IntPtr.Zero && g != IntPtr.Zero)
            {
                dh = DH_new();
                if (dh != IntPtr.Zero)
                {
                    // p and g are written straight into the DH structure at offsets 8 and 12, the
                    // places of its two pointers after two 4-byte int fields with 4-byte pointers,
                    // so this depends on a 32-bit process.
                    Marshal.WriteIntPtr(dh, 8, p);
                    Marshal.WriteIntPtr(dh, 12, g);
                    result = dh;
                }
            }

            return result;
        }

        /// <summary>
        /// True only when both handles are positive; a failed LoadLibraryEx leaves zero.
        /// </summary>
        internal static bool LoadedSSLLib()
        {
            bool result;
            result = hlibeay > 0 && hssleay > 0;
            return result;
        }

        /// <summary>
        /// Does nothing if both modules are loaded. Otherwise loads each with flag 8,
        /// LOAD_WITH_ALTERED_SEARCH_PATH, so a path in the configured name also directs where that
        /// DLL's own dependencies are looked up.
        /// </summary>
        public static void LoadSSLLib()
        {
            if (!LoadedSSLLib())
            {
                if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(LIBEAY32DLL, "") == 0)
                {
                    LIBEAY32DLL = "libeay32.dll";
                }

                if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(SSLEAY32DLL, "") == 0)
                {
                    SSLEAY32DLL = "ssleay32.dll";
                }

                hlibeay = Windows.LoadLibraryEx(LIBEAY32DLL, 0, 8);
                hssleay = Windows.LoadLibraryEx(SSLEAY32DLL, 0, 8);
                // Only the ssleay32.dll name has a fallback; a failed libeay32.dll load is caught
                // by the check below.
                if (hssleay == 0)
                {
                    SSLEAY32DLL = "libssl32.dll";
                    hssleay = Windows.LoadLibraryEx(SSLEAY32DLL, 0, 8);
                }

                if (!LoadedSSLLib())
                {
                    EOSError e;

                    e = new EOSError("OpenSSL client library couldn't be loaded. Please place libeay32.dll and ssleay32.dll (or libssl32.dll) to system folder (included to PATH) or to the folder with executable unit of main program.");
                    // GetLastError reflects the last LoadLibraryEx call, which may be the
                    // libssl32.dll attempt rather than the module that failed.
                    e.ErrorCode = Windows.GetLastError();
                    throw e;
                }
            }
        }

        /// <summary>
        /// The lock makes concurrent first calls load the libraries once; LoadSSLLib checks again
        /// inside, so calling it directly skips only the locking.
        /// </summary>
        public static void InitSSLLib()
        {
            SSLInitLock.Enter();
            try
            {
                if (!LoadedSSLLib())
                {
                    LoadSSLLib();
                }
            }
            finally
            {
                SSLInitLock.Leave();
            }
        }

        /// <summary>
        /// Frees each loaded module and zeroes its handle so LoadedSSLLib reports false, then frees
        /// SSLInitLock; ResetSslState must run again before the next InitSSLLib.
        /// </summary>
        public static void Finalization()
        {
            try
            {
                if (hlibeay != 0)
                {
                    Windows.FreeLibrary(hlibeay);
                    hlibeay = 0;
                }

                if (hssleay != 0)
                {
                    Windows.FreeLibrary(hssleay);
                    hssleay = 0;
                }

                SSLInitLock.Free();
            }
            finally
            {
            }
        }


        #region Initialization

        /// <summary>
        /// ResetSslState runs last, after the dependent units are initialized, so SSLInitLock
        /// exists before any InitSSLLib call.
        /// </summary>
        static CRVioTcpSSL()
        {
            ssl_algorithms_added = false;
            ssl_error_strings_loaded = false;

            DhGenerator = new byte[] {
                0x02
            };

            DhPrime = new byte[] {
                0xDA, 0x58, 0x3C, 0x16, 0xD9, 0x85, 0x22, 0x89, 0xD0, 0xE4, 0xAF, 0x75, 0x6F, 0x4C, 0xCA, 0x92,
                0xDD, 0x4B, 0xE5, 0x33, 0xB8, 0x04, 0xFB, 0x0F, 0xED, 0x94, 0xEF, 0x9C, 0x8A, 0x44, 0x03, 0xED,
                0x57, 0x46, 0x50, 0xD3, 0x69, 0x99, 0xDB, 0x29, 0xD7, 0x76, 0x27, 0x6B, 0xA2, 0xD3, 0xD4, 0x12,
                0xE2, 0x18, 0xF4, 0xDD, 0x1E, 0x08, 0x4C, 0xF6, 0xD8, 0x00, 0x3E, 0x7C, 0x47, 0x74, 0xE8, 0x33
            };

            // RunClassConstructor runs a type's static constructor now unless it has already run,
            // so these units are set up before this one registers Finalization.
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SyncObjs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.TypInfo).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CRTypes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CRVioTcp).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CRVio).TypeHandle);

            Borland.Delphi.Units.System.__na72c6c8fc57917a5275fac75(new _FinalizeHandler(Finalization));

            ResetSslState();
        }

        /// <summary>
        /// Clears the handles and names and makes a new lock without freeing loaded modules, so it
        /// belongs before the first load or after Finalization.
        /// </summary>
        public static void ResetSslState()
        {
            hlibeay = 0;
            hssleay = 0;
            LIBEAY32DLL = "";
            SSLEAY32DLL = "";
            SSLInitLock = new TCriticalSection();
        }

        #endregion Initialization

        #region Nested types

        /// <summary>
        /// Declares private fields of types st_VioSSLConnectorFd and TCRVioTcpSSL; nothing in this
        /// class assigns or reads them.
        /// </summary>
        sealed class SslTypeCache
        {
            st_VioSSLConnectorFd st_VioSSLConnectorFd;

            TCRVioTcpSSL TCRVioTcpSSL;
        }

        #endregion Nested types
    }
}
