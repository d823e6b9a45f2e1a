/*
 * Provides Access factories for the connection, command, record set, loader and converter manager.
 * Each builds the Access class and is linked to its ODBC counterpart through FClassParent. The
 * command factory chooses the Access SQL info, parser and map rules, and the loader factory points
 * at the Access record set factory. The converter manager factory reports a constant provider code
 * and shifts each data type code from the ODBC base by 100. Static constructors assign Instance
 * and then force the built type's static constructor to run.
 */
namespace Devart.AccessDac
{
	using System;
	using Borland.Delphi;
	using Devart.Dac;
	using Devart.ODBCDac;
	using System.Runtime.InteropServices;

    [TUnitName("Devart.AccessDac.AccessClassesUni")]
    public partial class TAccessConnection : TODBCConnection
	{
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class AccessConnectionFactory : TODBCConnection.ODBCConnectionFactory
        {
            /// <summary>
            /// Hides the inherited Instance, so ODBCConnectionFactory.Instance still gives the
            /// parent used below.
            /// </summary>
            public static new AccessConnectionFactory Instance;
            public AccessConnectionFactory()
            {
                FInstanceTypeHandle = typeof(TAccessConnection).TypeHandle;
                FClassParent = TODBCConnection.ODBCConnectionFactory.Instance;
            }
            
            /// <summary>
            /// Instance is assigned first, so code run by TAccessConnection's class constructor
            /// that reads it finds the Access factory.
            /// </summary>
            static AccessConnectionFactory()
            {
                Instance = new TAccessConnection.AccessConnectionFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAccessConnection).TypeHandle);
            }

            public override object CreateInstance()
            {
                object result = new TAccessConnection();
                return result;
            }
        }
	}
	
    [TUnitName("Devart.AccessDac.AccessClassesUni")]
	public partial class TAccessCommand : TODBCCommand
	{
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class AccessCommandFactory : TODBCCommand.ODBCCommandFactory
        {
            public static new AccessCommandFactory Instance;
            public AccessCommandFactory()
            {
                FInstanceTypeHandle = typeof(TAccessCommand).TypeHandle;
                FClassParent = TODBCCommand.ODBCCommandFactory.Instance;
            }
            
            static AccessCommandFactory()
            {
                Instance = new TAccessCommand.AccessCommandFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAccessCommand).TypeHandle);
            }

            /// <summary>
            /// This override and the two after it each return an existing Access factory singleton
            /// rather than building a new object.
            /// </summary>
            public override TSQLInfo.SQLInfoFactory GetSQLInfoClass()
            {
                TSQLInfo.SQLInfoFactory result = TAccessSQLInfo.AccessSQLInfoFactory.Instance;
                return result;
            }
            public override TSQLParser.SqlParserClass GetParserClass()
            {
                // Reading ParserFactory.Instance runs TAccessParser's factory static constructor
                // on first use. That in turn runs TAccessParser's own class constructor.
                TSQLParser.SqlParserClass result = TAccessParser.ParserFactory.Instance;
                return result;
            }
            public override TCRMapRules.MapRulesClass GetMapRulesClass()
            {
                TCRMapRules.MapRulesClass result = TAccessMapRules.AccessMapRulesFactory.Instance;
                return result;
            }
            /// <summary>
            /// Each call returns a new TAccessCommand, and the factory keeps no reference to it.
            /// </summary>
            public override object CreateInstance()
            {
                object result = new TAccessCommand();
                return result;
            }
        }
	}
	
    [TUnitName("Devart.AccessDac.AccessClassesUni")]
	public partial class TAccessRecordSet : TODBCRecordSet
	{
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class AccessRecordSetFactory : TODBCRecordSet.ODBCRecordSetClass
        {
            public static new AccessRecordSetFactory Instance;
            public AccessRecordSetFactory()
            {
                FInstanceTypeHandle = typeof(TAccessRecordSet).TypeHandle;
                // The parent is SharedInstance of the ODBC record-set class, the same parent the
                // ADS record set factory uses.
                FClassParent = TODBCRecordSet.ODBCRecordSetClass.SharedInstance;
            }
            
            static AccessRecordSetFactory()
            {
                Instance = new TAccessRecordSet.AccessRecordSetFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAccessRecordSet).TypeHandle);
            }

            public override object CreateInstance()
            {
                object result = new TAccessRecordSet();
                return result;
            }
        }
	}
	
    [TUnitName("Devart.AccessDac.AccessClassesUni")]
	public partial class TAccessLoader : TODBCLoader
	{
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class AccessLoaderFactory : TODBCLoader.ODBCLoaderFactory
        {
            public static new AccessLoaderFactory Instance;
            public AccessLoaderFactory()
            {
                FInstanceTypeHandle = typeof(TAccessLoader).TypeHandle;
                FClassParent = TODBCLoader.ODBCLoaderFactory.Instance;
            }
            
            static AccessLoaderFactory()
            {
                Instance = new TAccessLoader.AccessLoaderFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAccessLoader).TypeHandle);
            }

            protected internal override TCRRecordSet.RecordSetClass GetRecordSetClass()
            {
                // Names the Access record set factory, so the record set class reported for this
                // loader is TAccessRecordSet rather than the ODBC one.
                TCRRecordSet.RecordSetClass result = TAccessRecordSet.AccessRecordSetFactory.Instance;
                return result;
            }
            public override object CreateInstance()
            {
                object result = new TAccessLoader();
                return result;
            }
        }
	}

    [TUnitName("Devart.AccessDac.AccessDataTypeMapUni")]
    public partial class TAccessConverterManager : TODBCConverterManager
	{
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class ConverterManagerFactory : TODBCConverterManager.ODBCConverterManagerFactory
        {
            public static new ConverterManagerFactory Instance;
            public ConverterManagerFactory()
            {
                // These lines run after the ODBC converter factory's constructor, so they replace
                // its handle and parent.
                FInstanceTypeHandle = typeof(TAccessConverterManager).TypeHandle;
                FClassParent = TODBCConverterManager.ODBCConverterManagerFactory.Instance;
            }
            
            static ConverterManagerFactory()
            {
                Instance = new TAccessConverterManager.ConverterManagerFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAccessConverterManager).TypeHandle);
            }

            /// <summary>
            /// Overrides the provider reported by the ODBC converter manager factory with a
            /// constant that does not depend on any input.
            /// </summary>
            public override ushort GetDBProvider()
            {
                ushort result = 1100;
                return result;
            }

            public override ushort GetDBType(int SQLType)
            {
                // The ODBC code gets 100 added, then is cast to ushort in an unchecked context, so
                // large values wrap. For example, base 12 gives 112, but base 65500 gives 65600,
                // which wraps to 64.
                ushort result = (ushort)(base.GetDBType(SQLType) + 100);
                return result;
            }
            public override object CreateInstance()
            {
                object result = new TAccessConverterManager();
                return result;
            }
        }
	}
}
