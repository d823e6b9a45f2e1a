/*
 * Creates a new .mdb database file through the ODBC installer library, and only when nothing
 * exists yet at the given path. The static constructor forces the type initializers of the runtime
 * units this code uses, then calls the empty Initialize. CreateNewDataBase loads the library,
 * checks that it exports SQLConfigDataSource, and calls the P/Invoke declaration through the
 * TSQLConfigDataSource delegate. It frees the library handle on every exit.
 */
namespace Devart.AccessDac.Units {
    using System;
    using System.Data.Common;
    using System.Runtime.InteropServices;
    using Borland.Delphi;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using Devart.Dac;
    
    
    public sealed class AccessCallUni {
        
        /// <summary>
        /// The DllImport attribute below repeats this name as a literal, so both must change
        /// together.
        /// </summary>
        public const string ODBCPP32 = "odbccp32.dll";
        
        /// <summary>
        /// CharSet.Auto marshals the strings as Unicode on Windows NT systems, and SetLastError
        /// keeps the Win32 error for Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("odbccp32.dll", EntryPoint="SQLConfigDataSource", CharSet=CharSet.Auto, SetLastError=true)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        public static extern int FnSQLConfigDataSource(int hwndParent, int fRequest, string lpszDriverString, string lpszAttributes);
        
        static AccessCallUni() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            Initialize();
        }
        
        public static void CreateNewDataBase(string DBName) {
            int iODBC;
            TSQLConfigDataSource SQLConfigDataSource;
            // An existing file is left untouched and no error is raised.
            if (!Borland.Vcl.Units.SysUtils.FileExists(DBName)) {
                // Flag 0x8 is LOAD_WITH_ALTERED_SEARCH_PATH, and a zero handle means the load
                // failed.
                iODBC = Borland.Vcl.Units.Windows.LoadLibraryEx(Devart.AccessDac.Units.AccessCallUni.ODBCPP32, 0, 0x8);
                try {
                    if (iODBC == 0) {
                        throw new System.Exception("Cannot load library: " + Devart.AccessDac.Units.AccessCallUni.ODBCPP32);
                    }
                    if (Borland.Vcl.Units.Windows.GetProcAddress(iODBC, "SQLConfigDataSource") != ((System.IntPtr)(0))) {
                        SQLConfigDataSource = Devart.AccessDac.Units.AccessCallUni.FnSQLConfigDataSource;
                    }
                    else {
                        throw new System.Exception("SQLConfigDataSource function is not linked");
                    }
                    // Request 1 is ODBC_ADD_DSN, and with the CREATE_DB attribute the driver
                    // creates the named file. Any result other than 1 (TRUE) throws.
                    if (SQLConfigDataSource(0, 0x1, "Microsoft Access Driver (*.mdb)", "CREATE_DB=\"" + DBName + "\"") != 0x1) {
                        throw new System.Exception("Cannot create ODBC alias");
                    }
                }
                finally {
                    Borland.Vcl.Units.Windows.FreeLibrary(iODBC);
                }
            }
        }
        
        public static void Initialize() {
        }
        
        private sealed class TypeReferences {
            
            private TSQLConfigDataSource TSQLConfigDataSource;
        }
    }
}

namespace Devart.AccessDac {
    public delegate int TSQLConfigDataSource(int hwndParent, int fRequest, string lpszDriverString, string lpszAttributes);
}
