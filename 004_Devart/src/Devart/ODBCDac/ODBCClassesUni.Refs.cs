/*
 * Declares the class references for the ODBC layer. Each nested factory records its outer class's
 * type handle and keeps a SharedInstance built by its static constructor; its CreateInstance makes
 * a new outer object from the arguments that class's constructor takes. Seven of them set
 * FClassParent to the base class's reference, while the environment and CLI API factories derive
 * straight from DelphiClassRef and set none. The pool manager factory hands out connections
 * through one global manager created on first use, and the command factory names the ODBC SQL
 * info, parser and map rules classes. The converter manager factory reports provider 1000 and maps
 * SQL type codes.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

// Class references of the ODBCDac classes, moved here from UniDac/SQLite/SQLiteDataProvider.cs (misfiled there).
namespace Devart.ODBCDac
{
    [Borland.Delphi.TUnitNameAttribute("Devart.ODBCDac.ODBCCallUni")]
    public partial class TODBCEnvironment : IODBCEnvironment, System.IDisposable
    {
        
        /// <summary>
        /// Sets no FClassParent. Its CreateInstance is a new virtual method that takes a lock, not
        /// an override of a parameterless one.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class  ODBCEnvironmentFactory : Borland.Delphi.DelphiClassRef 
        {
            public static ODBCEnvironmentFactory SharedInstance;
            
            public ODBCEnvironmentFactory () 
            {
                FInstanceTypeHandle = typeof(TODBCEnvironment).TypeHandle;
            }
            
            static ODBCEnvironmentFactory ()
            {
                // SharedInstance is assigned before the outer class's static constructor is
                // forced, so code in that constructor that reads SharedInstance finds it already
                // set.
                SharedInstance = new TODBCEnvironment.ODBCEnvironmentFactory();
                // Runs TODBCEnvironment's static constructor now if it hasn't run yet, so the
                // class is initialized as soon as its factory is, not only when the first instance
                // is made.
                RuntimeHelpers.RunClassConstructor(typeof(TODBCEnvironment).TypeHandle);
            }
            
            public virtual object CreateInstance(Borland.Vcl.TCriticalSection Lock)
            {
                // Each call builds a separate environment and hands it the given lock unchanged.
                object result = new TODBCEnvironment(Lock);
                return result;
            }
            
        }
        
    }
    [Borland.Delphi.TUnitNameAttribute("Devart.ODBCDac.ODBCCallUni")]
    public partial class TODBCCliAPI
    {
        
        /// <summary>
        /// Like the environment factory, this one has no parent class reference.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class  ODBCCliAPIObject : Borland.Delphi.DelphiClassRef 
        {
            public static ODBCCliAPIObject SharedInstance;
            
            public ODBCCliAPIObject () 
            {
                FInstanceTypeHandle = typeof(TODBCCliAPI).TypeHandle;
            }
            
            static ODBCCliAPIObject ()
            {
                SharedInstance = new TODBCCliAPI.ODBCCliAPIObject();
                RuntimeHelpers.RunClassConstructor(typeof(TODBCCliAPI).TypeHandle);
            }
            
            /// <summary>
            /// The new API object is built on the environment passed in; the factory keeps no
            /// reference to it.
            /// </summary>
            public virtual object CreateInstance(Devart.ODBCDac.TODBCEnvironment ODBCEnv)
            {
                object result = new TODBCCliAPI(ODBCEnv);
                return result;
            }
            
        }
        
    }
    
    [Borland.Delphi.TUnitNameAttribute("Devart.ODBCDac.ODBCErrorUni")]
    public partial class EODBCError : Devart.Dac.EDAError, System.IDisposable
    {
        
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class  ODBCErrorFactory : Devart.Dac.EDAError.DAErrorFactory 
        {
            public static ODBCErrorFactory SharedInstance;
            
            public ODBCErrorFactory () 
            {
                FInstanceTypeHandle = typeof(EODBCError).TypeHandle;
                // The parent is EDAError's factory, which matches EODBCError's declared base class
                // EDAError.
                FClassParent = Devart.Dac.EDAError.DAErrorFactory.Instance;
            }
            
            static ODBCErrorFactory ()
            {
                SharedInstance = new EODBCError.ODBCErrorFactory();
                RuntimeHelpers.RunClassConstructor(typeof(EODBCError).TypeHandle);
            }
            
            /// <summary>
            /// Passes the four error values straight to EODBCError's constructor, adding no checks
            /// or defaults.
            /// </summary>
            public virtual object CreateInstance(int ErrorCode, string ErrorMsg, string State, int NativeErrorCode)
            {
                object result = new EODBCError(ErrorCode, ErrorMsg, State, NativeErrorCode);
                return result;
            }
            
        }
        
    }
    [Borland.Delphi.TUnitNameAttribute("Devart.ODBCDac.ODBCConnectionPoolUni")]
    public partial class TODBCConnectionPoolManager : Devart.Dac.TCRConnectionPoolManager
    {
        
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class  ODBCConnectionPoolManagerFactory : Devart.Dac.TCRConnectionPoolManager.ConnectionPoolManagerClass 
        {
            public static ODBCConnectionPoolManagerFactory SharedInstance;
            
            public ODBCConnectionPoolManagerFactory () 
            {
                FInstanceTypeHandle = typeof(TODBCConnectionPoolManager).TypeHandle;
                // The parent is the base pool manager's class reference, which matches the
                // declared base TCRConnectionPoolManager.
                FClassParent = Devart.Dac.TCRConnectionPoolManager.ConnectionPoolManagerClass.Instance;
            }
            
            static ODBCConnectionPoolManagerFactory ()
            {
                SharedInstance = new TODBCConnectionPoolManager.ODBCConnectionPoolManagerFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TODBCConnectionPoolManager).TypeHandle);
            }
            
            public override Devart.Dac.TCRConnection GetConnection(Devart.Dac.TCRConnectionParameters ConnectionParameters, Devart.Dac.TCustomDASQLMonitor.MonitorClass SQLMonitorClass)
            {
                Devart.Dac.TCRConnection result;
                // The lock covers only the check and the creation, so two first callers can't each
                // create a manager. It is released before InternalGetConnection runs, so fetching
                // a connection does not block other callers on this lock.
                Devart.ODBCDac.Units.ODBCConnectionPoolUni.LockPoolManagerCreate.Enter();
                try{
                // Only the first call creates the global manager and sets SQLMonitorClass on it;
                // later calls that pass another monitor class leave the first one in place.
                if ((Devart.ODBCDac.Units.ODBCConnectionPoolUni.ConnectionPoolManager == null))
                {
                    Devart.ODBCDac.Units.ODBCConnectionPoolUni.ConnectionPoolManager = new Devart.ODBCDac.TODBCConnectionPoolManager();
                    Devart.ODBCDac.Units.ODBCConnectionPoolUni.ConnectionPoolManager.SQLMonitorClass = SQLMonitorClass;
                }
                } finally {Devart.ODBCDac.Units.ODBCConnectionPoolUni.LockPoolManagerCreate.Leave();};
                // Every call, the first included, goes through the shared global manager, not
                // through the factory's own state.
                result = Devart.ODBCDac.Units.ODBCConnectionPoolUni.ConnectionPoolManager.InternalGetConnection(ConnectionParameters);
                return result;
            }
            
            /// <summary>
            /// Builds a separate manager that is not stored in the global field GetConnection uses.
            /// </summary>
            public override object CreateInstance()
            {
                object result = new TODBCConnectionPoolManager();
                return result;
            }
            
        }
        
    }
    [Borland.Delphi.TUnitNameAttribute("Devart.ODBCDac.ODBCConnectionPoolUni")]
    public partial class TODBCLocalConnectionPool : Devart.Dac.TCRLocalConnectionPool
    {
        
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class  ODBCLocalConnectionPoolFactory : Devart.Dac.TCRLocalConnectionPool.LocalConnectionPoolClassBase 
        {
            public static ODBCLocalConnectionPoolFactory SharedInstance;
            
            public ODBCLocalConnectionPoolFactory () 
            {
                FInstanceTypeHandle = typeof(TODBCLocalConnectionPool).TypeHandle;
                // The parent is the base local pool's class reference, which matches the declared
                // base TCRLocalConnectionPool.
                FClassParent = Devart.Dac.TCRLocalConnectionPool.LocalConnectionPoolClassBase.Instance;
            }
            
            static ODBCLocalConnectionPoolFactory ()
            {
                SharedInstance = new TODBCLocalConnectionPool.ODBCLocalConnectionPoolFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TODBCLocalConnectionPool).TypeHandle);
            }
            
            /// <summary>
            /// Each new local pool receives the manager and the connection parameters it is built
            /// for; nothing is shared between calls.
            /// </summary>
            public override object CreateInstance(Devart.Dac.TCRConnectionPoolManager Manager, Devart.Dac.TCRConnectionParameters ConnectionParameters)
            {
                object result = new TODBCLocalConnectionPool(Manager, ConnectionParameters);
                return result;
            }
            
        }
        
    }
    [Borland.Delphi.TUnitNameAttribute("Devart.ODBCDac.ODBCClassesUni")]
    public partial class TODBCConnection : Devart.Dac.TCRConnection
    {
        
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class  ODBCConnectionFactory : Devart.Dac.TCRConnection.ConnectionClass 
        {
            public static ODBCConnectionFactory SharedInstance;
            
            public ODBCConnectionFactory () 
            {
                FInstanceTypeHandle = typeof(TODBCConnection).TypeHandle;
                // The parent is TCRConnection's class reference, which matches TODBCConnection's
                // declared base.
                FClassParent = Devart.Dac.TCRConnection.ConnectionClass.Instance;
            }
            
            static ODBCConnectionFactory ()
            {
                SharedInstance = new TODBCConnection.ODBCConnectionFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TODBCConnection).TypeHandle);
            }
            
            /// <summary>
            /// A parameterless constructor only; the connection receives no settings here.
            /// </summary>
            public override object CreateInstance()
            {
                object result = new TODBCConnection();
                return result;
            }
            
        }
        
    }
    [Borland.Delphi.TUnitNameAttribute("Devart.ODBCDac.ODBCClassesUni")]
    public partial class TODBCRecordSet : Devart.Dac.TCRRecordSet
    {
        
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class  ODBCRecordSetClass : Devart.Dac.TCRRecordSet.RecordSetClass 
        {
            public static ODBCRecordSetClass SharedInstance;
            
            public ODBCRecordSetClass () 
            {
                FInstanceTypeHandle = typeof(TODBCRecordSet).TypeHandle;
                // The parent is the base record set's class reference, which matches the declared
                // base TCRRecordSet.
                FClassParent = Devart.Dac.TCRRecordSet.RecordSetClass.Instance;
            }
            
            static ODBCRecordSetClass ()
            {
                SharedInstance = new TODBCRecordSet.ODBCRecordSetClass();
                RuntimeHelpers.RunClassConstructor(typeof(TODBCRecordSet).TypeHandle);
            }
            
            public override object CreateInstance()
            {
                object result = new TODBCRecordSet();
                return result;
            }
            
        }
        
    }
    [Borland.Delphi.TUnitNameAttribute("Devart.ODBCDac.ODBCClassesUni")]
    public partial class TODBCCommand : Devart.Dac.TCRCommand
    {
        
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class  ODBCCommandFactory : Devart.Dac.TCRCommand.CommandClass 
        {
            public static ODBCCommandFactory SharedInstance;
            
            public ODBCCommandFactory () 
            {
                FInstanceTypeHandle = typeof(TODBCCommand).TypeHandle;
                // The parent is the base command's class reference, which matches the declared
                // base TCRCommand.
                FClassParent = Devart.Dac.TCRCommand.CommandClass.Instance;
            }
            
            static ODBCCommandFactory ()
            {
                SharedInstance = new TODBCCommand.ODBCCommandFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TODBCCommand).TypeHandle);
            }
            
            public override object CreateInstance()
            {
                object result = new TODBCCommand();
                return result;
            }
            
            public override Devart.Dac.TSQLInfo.SQLInfoFactory GetSQLInfoClass()
            {
                Devart.Dac.TSQLInfo.SQLInfoFactory result;
                // Commands get the ODBC SQL info class reference in place of the base one.
                result = Devart.ODBCDac.TODBCSQLInfo.ODBCSQLInfoClass.SharedInstance;
                return result;
            }
            
            public override Devart.Dac.TSQLParser.SqlParserClass GetParserClass()
            {
                Devart.Dac.TSQLParser.SqlParserClass result;
                // Unlike the other two getters, this reads TODBCParser.ODBCParserFactory's
                // SqlParserClass field rather than a SharedInstance.
                result = Devart.ODBCDac.TODBCParser.ODBCParserFactory.SqlParserClass;
                return result;
            }
            
            public override Devart.Dac.TCRMapRules.MapRulesClass GetMapRulesClass()
            {
                Devart.Dac.TCRMapRules.MapRulesClass result;
                // The map rules class reference returned is the ODBC one's shared instance.
                result = Devart.ODBCDac.TODBCMapRules.ODBCMapRulesClass.SharedInstance;
                return result;
            }
            
        }
        
    }
}
namespace Devart.ODBCDac
{
    [Borland.Delphi.TUnitNameAttribute("Devart.ODBCDac.ODBCDataTypeMapUni")]
    public partial class TODBCConverterManager : Devart.Dac.TConverterManager
    {
        
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class  ODBCConverterManagerFactory : Devart.Dac.TConverterManager.ConverterManagerClass 
        {
            public static ODBCConverterManagerFactory SharedInstance;
            
            public ODBCConverterManagerFactory () 
            {
                FInstanceTypeHandle = typeof(TODBCConverterManager).TypeHandle;
                // The parent is the base converter manager's class reference, which matches the
                // declared base TConverterManager.
                FClassParent = Devart.Dac.TConverterManager.ConverterManagerClass.Instance;
            }
            
            static ODBCConverterManagerFactory ()
            {
                SharedInstance = new TODBCConverterManager.ODBCConverterManagerFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TODBCConverterManager).TypeHandle);
            }
            
            public override object CreateInstance()
            {
                object result = new TODBCConverterManager();
                return result;
            }
            
            /// <summary>
            /// Returns 1000; every nonzero result of GetDBType below lies just above it, from 1001
            /// to 1025.
            /// </summary>
            public override ushort GetDBProvider()
            {
                ushort result;
                result = 1000;
                return result;
            }
            
            /// <summary>
            /// Maps an SQL type code to this provider's data type number with a fixed switch; for
            /// example, 12 gives 1003 and an unlisted 0 gives 0.
            /// </summary>
            public virtual ushort GetDBType(int SQLType)
            {
                ushort result;
                switch (SQLType)
                {
                    // Two codes, -99 and -350, share 1025.
                    case -99 : 
                    case -350 : 
                        result = 1025;
                        break;
                    case -98 : 
                        result = 1024;
                        break;
                    case 1 : 
                        result = 1001;
                        break;
                    case -8 : 
                        result = 1002;
                        break;
                    case 12 : 
                        result = 1003;
                        break;
                    case -9 : 
                        result = 1004;
                        break;
                    case -1 : 
                        result = 1005;
                        break;
                    case -10 : 
                        result = 1006;
                        break;
                    case 5 : 
                        result = 1007;
                        break;
                    case -6 : 
                        result = 1008;
                        break;
                    case 4 : 
                        result = 1009;
                        break;
                    case -5 : 
                        result = 1010;
                        break;
                    case 3 : 
                        result = 1011;
                        break;
                    case 6 : 
                        result = 1012;
                        break;
                    case 8 : 
                        result = 1013;
                        break;
                    case 7 : 
                        result = 1014;
                        break;
                    case 2 : 
                        result = 1015;
                        break;
                    // Each of the pairs 91 and 9, 92 and 10, and 93 and 11 maps to a single
                    // number: 1017, 1018 and 1019.
                    case 91 : 
                    case 9 : 
                        result = 1017;
                        break;
                    case 92 : 
                    case 10 : 
                        result = 1018;
                        break;
                    case 93 : 
                    case 11 : 
                        result = 1019;
                        break;
                    case -7 : 
                        result = 1020;
                        break;
                    case -2 : 
                        result = 1021;
                        break;
                    case -3 : 
                        result = 1022;
                        break;
                    case -4 : 
                        result = 1023;
                        break;
                    // 0 marks an unmapped code, so a caller can tell a known code from an unknown
                    // one by testing for zero.
                    default:
                        result = 0;
                        break;
                }
                return result;
            }
            
        }
        
    }
}
