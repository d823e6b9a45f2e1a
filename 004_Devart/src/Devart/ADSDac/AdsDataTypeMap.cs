/*
 * Provides ADS factories for the connection, command, record set and loader, which build the ADS
 * classes in place of their ODBC bases. The command factory supplies ADS mapping rules, and the
 * loader factory names the ADS record set factory, so these factories hand out the ADS variants of
 * those helpers. Every factory hides the inherited Instance with its own, sets it in its static
 * constructor and links to the ODBC factory singleton through FClassParent.
 */
namespace Devart.ADSDac
{
	using System;
	using Borland.Delphi;
	using Devart.Dac;
	using Devart.ODBCDac;
	using System.Runtime.InteropServices;

    [TUnitName("Devart.ADSDac.ADSClassesUni")]
    public partial class TADSConnection : TODBCConnection
	{
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class ConnectionFactory : TODBCConnection.ODBCConnectionFactory
        {
            /// <summary>
            /// ODBCConnectionFactory.Instance, which is read below as the parent, still holds the
            /// ODBC factory because this field hides it.
            /// </summary>
            public static new ConnectionFactory Instance;
            public ConnectionFactory()
            {
                // These assignments run after the base constructor, so they override whatever it
                // set.
                FInstanceTypeHandle = typeof(TADSConnection).TypeHandle;
                FClassParent = TODBCConnection.ODBCConnectionFactory.Instance;
            }
            
            static ConnectionFactory()
            {
                Instance = new TADSConnection.ConnectionFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TADSConnection).TypeHandle);
            }

            public override object CreateInstance()
            {
                object result = new TADSConnection();
                return result;
            }
        }
	}
	
    [TUnitName("Devart.ADSDac.ADSClassesUni")]
	public partial class TADSCommand : TODBCCommand
	{
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class CommandFactory : TODBCCommand.ODBCCommandFactory
        {
            public static new CommandFactory Instance;
            public CommandFactory()
            {
                FInstanceTypeHandle = typeof(TADSCommand).TypeHandle;
                FClassParent = TODBCCommand.ODBCCommandFactory.Instance;
            }
            
            static CommandFactory()
            {
                Instance = new TADSCommand.CommandFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TADSCommand).TypeHandle);
            }

            public override TCRMapRules.MapRulesClass GetMapRulesClass()
            {
                // The mapping rules come from Instance2 on the ADS map rules class, not from an
                // Instance field.
                TCRMapRules.MapRulesClass result = TADSMapRules.ADSMapRulesClass.Instance2;
                return result;
            }
            public override object CreateInstance()
            {
                object result = new TADSCommand();
                return result;
            }
        }
	}
	
    [TUnitName("Devart.ADSDac.ADSClassesUni")]
	public partial class TADSRecordSet : TODBCRecordSet
	{
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class RecordSetFactory : TODBCRecordSet.ODBCRecordSetClass
        {
            public static new RecordSetFactory Instance;
            public RecordSetFactory()
            {
                FInstanceTypeHandle = typeof(TADSRecordSet).TypeHandle;
                FClassParent = TODBCRecordSet.ODBCRecordSetClass.SharedInstance;
            }
            
            /// <summary>
            /// RecordSetFactory derives from ODBCRecordSetClass, and ODBCRecordSetClass.SharedInstance is
            /// its parent.
            /// </summary>
            static RecordSetFactory()
            {
                Instance = new TADSRecordSet.RecordSetFactory();
                // Instance is assigned first, so the record set's own static initialisation sees
                // the factory.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TADSRecordSet).TypeHandle);
            }

            /// <summary>
            /// Each call returns a fresh TADSRecordSet, and the factory keeps no reference to it.
            /// </summary>
            public override object CreateInstance()
            {
                object result = new TADSRecordSet();
                return result;
            }
        }
	}
	
    [TUnitName("Devart.ADSDac.ADSClassesUni")]
	public partial class TADSLoader : TODBCLoader
	{
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class LoaderFactory : TODBCLoader.ODBCLoaderFactory
        {
            public static new LoaderFactory Instance;
            public LoaderFactory()
            {
                FInstanceTypeHandle = typeof(TADSLoader).TypeHandle;
                FClassParent = TODBCLoader.ODBCLoaderFactory.Instance;
            }
            
            static LoaderFactory()
            {
                Instance = new TADSLoader.LoaderFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TADSLoader).TypeHandle);
            }

            protected internal override TCRRecordSet.RecordSetClass GetRecordSetClass()
            {
                // Reading RecordSetFactory.Instance runs that factory's static constructor on
                // first use. The value returned is therefore the ADS record set factory, not the
                // ODBC one.
                TCRRecordSet.RecordSetClass result = TADSRecordSet.RecordSetFactory.Instance;
                return result;
            }
            public override object CreateInstance()
            {
                object result = new TADSLoader();
                return result;
            }
        }
	}
}
