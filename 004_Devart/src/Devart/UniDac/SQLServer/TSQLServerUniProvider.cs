/*
 * Binds a generic provider base to SQL Server implementation classes. Each Get...Class override
 * returns a shared static class object from another namespace, so the base layer can reach
 * connections, commands, record sets, loaders and other helpers without naming them. The nested
 * MetaClass gives the provider a class-level object that creates provider instances and reports
 * the name "SQL Server". The Get...Options methods build their option lists on first call and keep
 * them in fields, so later calls return the same list. SetObjectProps turns one property on for
 * connection, command and record-set objects, then hands the rest to the base.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace Devart.UniDac.SQLServer
{
	// TSQLServerUniProvider работает с данными через UniDAC и использует
	// низкоуровневые классы SDAC.

	[TUnitName("Devart.UniDac.SQLServer.SQLServerUniProvider")]
	public partial class TSQLServerUniProvider : TUniProvider
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class MetaClass : TUniProvider.UniProviderClass
		{
			/// <summary>
			/// Assigned once, in the static constructor. Any read of this field first runs that
			/// constructor, so readers outside the constructor find it set.
			/// </summary>
			public static new MetaClass Instance;
			
			/// <summary>
			/// Links this metaclass to the provider type and to the base provider's metaclass, so
			/// class-level lookups that walk the parent chain reach TUniProvider.UniProviderClass.
			/// </summary>
			public MetaClass()
			{
				
				// The handle names the outer provider type, not MetaClass itself, so this
				// metaclass stands for TSQLServerUniProvider objects. FClassParent is read from
				// the base metaclass's static Instance, which initializes that class first.
				FInstanceTypeHandle = typeof(Devart.UniDac.SQLServer.TSQLServerUniProvider).TypeHandle;
				FClassParent = TUniProvider.UniProviderClass.Instance;
			}

			/// <summary>
			/// Runs once, before the first use of MetaClass in the application domain.
			/// </summary>
			static MetaClass()
			{
				// Instance is stored before the provider's class constructor is forced below. A
				// re-entrant read on the same thread during a running static constructor does not
				// wait for it to finish, so any code reached from that call that reads
				// MetaClass.Instance gets this object rather than null.
				Instance = new Devart.UniDac.SQLServer.TSQLServerUniProvider.MetaClass();
				// Touching the metaclass alone is therefore enough to run the provider's static
				// constructor, which in turn runs the Units.SQLServerUniProvider class
				// constructor.
				RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.SQLServer.TSQLServerUniProvider).TypeHandle);
			}
			
			
			/// <summary>
			/// Creates the provider through the owner-taking constructor, which passes AOwner
			/// straight to the base. The result is typed object to match the overridden signature.
			/// </summary>
			public override object CreateInstance(Component AOwner)
			{
				object result;
				
				result = new Devart.UniDac.SQLServer.TSQLServerUniProvider(AOwner);
				return result;
			}

			
			/// <summary>
			/// Same as above, but through the parameterless constructor, so no owner is passed.
			/// </summary>
			public override object CreateInstance()
			{
				object result;
				
				result = new Devart.UniDac.SQLServer.TSQLServerUniProvider();
				return result;
			}

			
			/// <summary>
			/// A constant. Each options method below reads it through the metaclass to title its
			/// list, so changing it renames all six option lists.
			/// </summary>
			public override string GetProviderName()
			{
				string result;
				
				result = "SQL Server";
				return result;
			}

		}

		/// <summary>
		/// Runs before the first use of the provider type, whether that comes through
		/// MetaClass.CreateInstance or a direct constructor call. It forces the
		/// Units.SQLServerUniProvider class constructor, so that class's static setup comes before
		/// any provider instance exists.
		/// </summary>
		static TSQLServerUniProvider()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.SQLServer.Units.SQLServerUniProvider).TypeHandle);
		}

		public TSQLServerUniProvider(Component AOwner) : base(AOwner)
		{
		}

		/// <summary>
		/// Parameterless form; it implicitly calls the base's parameterless constructor and passes
		/// no owner.
		/// </summary>
		public TSQLServerUniProvider()
		{
		}

		/// <summary>
		/// Always returns true, with no check of connection state or settings.
		/// </summary>
		public override bool IsDatabaseSupported()
		{
			bool result;
			
			result = true;
			return result;
		}

		/// <summary>
		/// Also fixed at true. The answer does not depend on the chosen OLEDBProvider option or any
		/// other setting.
		/// </summary>
		public override bool IsPortSupported()
		{
			bool result;
			
			result = true;
			return result;
		}

		/// <summary>
		/// This method and the Get...Class methods below each return a static object from another
		/// class rather than a new instance, so repeated calls give back the same reference.
		/// </summary>
		public override Devart.Dac.TSQLParser.SqlParserClass GetParserClass()
		{
			Devart.Dac.TSQLParser.SqlParserClass result;
			
			result = Devart.Sdac.TMSParser.MsParserClassInfo.Instance;
			return result;
		}

		public override Devart.Dac.TCRConnectionParameters.ConnectionParametersClass GetConnectionParametersClass()
		{
			Devart.Dac.TCRConnectionParameters.ConnectionParametersClass result;
			
			// The same connection-parameters object appears, next to the connection class object,
			// in the class arrays of many connection options below.
			result = Devart.Sdac.TMSConnectionParameters.MSConnectionParametersFactory.Instance;
			return result;
		}

		public override Devart.Dac.TCRConnectionPoolManager.ConnectionPoolManagerClass GetConnectionPoolingManagerClass()
		{
			Devart.Dac.TCRConnectionPoolManager.ConnectionPoolManagerClass result;
			
			result = Devart.Sdac.TMSConnectionPoolManager.MsConnectionPoolManagerClassInfo.Instance;
			return result;
		}

		/// <summary>
		/// This connection class object is named in the class array of every connection option
		/// below. If a different object were returned here, those arrays would still name this one.
		/// </summary>
		public override Devart.Dac.TCRConnection.ConnectionClass GetConnectionClass()
		{
			Devart.Dac.TCRConnection.ConnectionClass result;
			
			result = Devart.Sdac.TOLEDBConnection.ConnectionSelfRef.Instance;
			return result;
		}

		public override Devart.Dac.TCRServerEnumerator.ServerEnumeratorFactory GetServerEnumeratorClass()
		{
			Devart.Dac.TCRServerEnumerator.ServerEnumeratorFactory result;
			
			result = Devart.Sdac.TMSServerEnumerator.MsServerEnumeratorClassInfo.Instance;
			return result;
		}

		public override Devart.Dac.TCRTransaction.TransactionClass GetTransactionClass()
		{
			Devart.Dac.TCRTransaction.TransactionClass result;
			
			result = Devart.Sdac.TOLEDBTransaction.OledbTransactionClassInfo.Instance;
			return result;
		}

		public override Devart.Dac.TCRCommand.CommandClass GetCommandClass()
		{
			Devart.Dac.TCRCommand.CommandClass result;
			
			result = Devart.Sdac.TOLEDBCommand.CommandFactory.Instance;
			return result;
		}

		/// <summary>
		/// BlobTypeChecker.Instance is the record-set class object. Seven of the ten data-set
		/// options below are tied to this same object.
		/// </summary>
		public override Devart.Dac.TCRRecordSet.RecordSetClass GetRecordSetClass()
		{
			Devart.Dac.TCRRecordSet.RecordSetClass result;
			
			result = Devart.Sdac.TOLEDBRecordSet.BlobTypeChecker.Instance;
			return result;
		}

		public override Devart.Dac.TDADataSetService.DataSetServiceFactory GetDataSetServiceClass()
		{
			Devart.Dac.TDADataSetService.DataSetServiceFactory result;
			
			// Like the script, loader, dump, metadata, connect-dialog, field-map and formatter
			// methods below, this returns a Prototype member of a nested factory class instead of
			// an Instance field.
			result = Devart.Sdac.TCustomMSDataSetService.DataSetServiceFactory.DataSetServicePrototype;
			return result;
		}

		public override Devart.Dac.TDAScriptProcessor.ScriptProcessorClass GetScriptProcessorClass()
		{
			Devart.Dac.TDAScriptProcessor.ScriptProcessorClass result;
			
			result = Devart.Sdac.TMSScriptProcessor.ScriptProcessorFactory.ScriptProcessorPrototype;
			return result;
		}

		public override Devart.Dac.TCRLoader.CRLoaderClass GetLoaderClass()
		{
			Devart.Dac.TCRLoader.CRLoaderClass result;
			
			result = Devart.Sdac.TOLEDBLoader.LoaderFactory.LoaderPrototype;
			return result;
		}

		public override Devart.Dac.TDADumpProcessor.DADumpProcessorClass GetDumpProcessorClass()
		{
			Devart.Dac.TDADumpProcessor.DADumpProcessorClass result;
			
			result = Devart.Sdac.TCustomMSDumpProcessor.DumpProcessorFactory.DumpProcessorPrototype;
			return result;
		}

		public override Devart.Dac.TCRMetaData.MetaDataFactory GetMetaDataClass()
		{
			Devart.Dac.TCRMetaData.MetaDataFactory result;
			
			result = Devart.Sdac.TOLEDBMetaData.MetaDataFactory.MetaDataPrototype;
			return result;
		}

		public override TConnectDialogService.ConnectDialogServiceClass GetConnectDialogServiceClass()
		{
			TConnectDialogService.ConnectDialogServiceClass result;
			
			result = TMSConnectDialogService.ConnectDialogServiceFactory.ConnectDialogServicePrototype;
			return result;
		}

		public override Devart.Dac.TDAFieldTypeMap.FieldTypeMapFactory GetFieldTypeMapClass()
		{
			Devart.Dac.TDAFieldTypeMap.FieldTypeMapFactory result;
			
			result = Devart.Sdac.TCustomMSFieldTypeMap.FieldTypeMapFactory.FieldTypeMapPrototype;
			return result;
		}

		public override TUniSqlFormatter.UniSqlFormatterClass GetSqlFormatterClass()
		{
			TUniSqlFormatter.UniSqlFormatterClass result;
			
			result = TMSSqlFormatter.SqlFormatterFactory.SqlFormatterPrototype;
			return result;
		}

		public override Devart.Dac.TConverterManager.ConverterManagerClass GetConverterManagerClass()
		{
			Devart.Dac.TConverterManager.ConverterManagerClass result;
			
			result = Devart.Sdac.TMSConverterManager.ConverterOwner.Instance;
			return result;
		}

		/// <summary>
		/// Delegates to OLEDBAccessUni.GetParamNameWODog and returns its result unchanged. This
		/// override adds no checks of its own, so empty or null names get whatever that method does
		/// with them.
		/// </summary>
		public override string CheckParamName([In] string ParamName)
		{
			string result;
			
			result = Devart.Sdac.Units.OLEDBAccessUni.GetParamNameWODog(ParamName);
			return result;
		}

		/// <summary>
		/// The type tests run in order and at most one branch fires. A connection gets property id
		/// 1058. A command gets id 1057, and a record set gets the same id 1057 on the command
		/// returned by its GetCommand, not on itself. Objects of other types go straight to the
		/// base call.
		/// </summary>
		public override void SetObjectProps(Object Obj, TStrings Options, bool SetAllProps)
		{
			if (Obj is Devart.Sdac.TOLEDBConnection) 
				(Obj as Devart.Sdac.TOLEDBConnection).SetProp(1058, VariantHelper.op_Implicit(true));
			else if (Obj is Devart.Sdac.TOLEDBCommand) 
				(Obj as Devart.Sdac.TOLEDBCommand).SetProp(1057, VariantHelper.op_Implicit(true));
			else if (Obj is Devart.Sdac.TOLEDBRecordSet) 
				(Obj as Devart.Sdac.TOLEDBRecordSet).GetCommand().SetProp(1057, VariantHelper.op_Implicit(true));
			// This runs after the provider-specific property is set, so any value the base writes
			// from Options for the same property lands last.
			base.SetObjectProps(Obj, Options, SetAllProps);
		}

		/// <summary>
		/// Built only on the first call. While FConnectionOptions is null, the list is created and
		/// filled with 32 options; every later call returns that same list. Changes callers make to
		/// it stay visible for as long as the field holds it.
		/// </summary>
		public override TOptionsList GetConnectionOptions()
		{
			TOptionsList result;
			if ((FConnectionOptions == null)) 
			{
				// The list title comes from GetProviderName on the object that
				// __nef0726f7190bd53527b35cfc returns for this provider, cast to MetaClass.
				// Through the MetaClass above, that title is "SQL Server".
				FConnectionOptions = new TOptionsList((Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as Devart.UniDac.SQLServer.TSQLServerUniProvider.MetaClass).GetProviderName());
				// Each option takes a name, a numeric property id, and an array of the class
				// objects it is tied to, followed by a value and further arguments. The arrays
				// hold the same objects the Get...Class methods return.
				FConnectionOptions.Add(new TBooleanOption("QuotedIdentifier", 1016, new __na21253d601aa31a4612b438b[]{Devart.Sdac.TOLEDBConnection.ConnectionSelfRef.Instance, Devart.Sdac.TMSConnectionParameters.MSConnectionParametersFactory.Instance}, VariantHelper.op_Implicit(true), false, null));
				FConnectionOptions.Add(new TBooleanOption("Encrypt", 1018, new __na21253d601aa31a4612b438b[]{Devart.Sdac.TOLEDBConnection.ConnectionSelfRef.Instance, Devart.Sdac.TMSConnectionParameters.MSConnectionParametersFactory.Instance}, VariantHelper.op_Implicit(false), true, null));
				// OLEDBProvider names four class objects: the usual connection and
				// connection-parameters pair plus the server-enumerator and connect-dialog
				// objects. Authentication below adds only the connect-dialog object. Enumerator
				// options pass an enum member together with its type.
				FConnectionOptions.Add(new TEnumeratorOption("OLEDBProvider", 1028, new __na21253d601aa31a4612b438b[]{Devart.Sdac.TOLEDBConnection.ConnectionSelfRef.Instance, Devart.Sdac.TMSConnectionParameters.MSConnectionParametersFactory.Instance, Devart.Sdac.TMSServerEnumerator.MsServerEnumeratorClassInfo.Instance, TMSConnectDialogService.ConnectDialogServiceFactory.ConnectDialogServicePrototype}, Devart.Sdac.TOLEDBProvider.prAuto, typeof(Devart.Sdac.TOLEDBProvider), true));
				FConnectionOptions.Add(new TEnumeratorOption("NativeClientVersion", 1059, new __na21253d601aa31a4612b438b[]{Devart.Sdac.TOLEDBConnection.ConnectionSelfRef.Instance, Devart.Sdac.TMSConnectionParameters.MSConnectionParametersFactory.Instance}, Devart.Sdac.TNativeClientVersion.ncAuto, typeof(Devart.Sdac.TNativeClientVersion), false));
				FConnectionOptions.Add(new TBooleanOption("ForceCreateDatabase", 1072, new __na21253d601aa31a4612b438b[]{Devart.Sdac.TOLEDBConnection.ConnectionSelfRef.Instance, Devart.Sdac.TMSConnectionParameters.MSConnectionParametersFactory.Instance}, VariantHelper.op_Implicit(true), true, null));
				FConnectionOptions.Add(new TEnumeratorOption("Authentication", 1002, new __na21253d601aa31a4612b438b[]{Devart.Sdac.TOLEDBConnection.ConnectionSelfRef.Instance, Devart.Sdac.TMSConnectionParameters.MSConnectionParametersFactory.Instance, TMSConnectDialogService.ConnectDialogServiceFactory.ConnectDialogServicePrototype}, Devart.Sdac.TMSAuthentication.auServer, typeof(Devart.Sdac.TMSAuthentication), true));
				// ConnectionTimeout is tied only to the connection class object, not to the
				// connection-parameters object used by its neighbours.
				FConnectionOptions.Add(new TIntegerOption("ConnectionTimeout", 5, new __na21253d601aa31a4612b438b[]{Devart.Sdac.TOLEDBConnection.ConnectionSelfRef.Instance}, VariantHelper.op_Implicit((System.SByte)15), true, null));
				FConnectionOptions.Add(new TStringOption("Language", 1017, new __na21253d601aa31a4612b438b[]{Devart.Sdac.TOLEDBConnection.ConnectionSelfRef.Instance, Devart.Sdac.TMSConnectionParameters.MSConnectionParametersFactory.Instance}, VariantHelper.op_Implicit(""), true, null));
				FConnectionOptions.Add(new TBooleanOption("PersistSecurityInfo", 1030, new __na21253d601aa31a4612b438b[]{Devart.Sdac.TOLEDBConnection.ConnectionSelfRef.Instance, Devart.Sdac.TMSConnectionParameters.MSConnectionParametersFactory.Instance}, VariantHelper.op_Implicit(false), true, null));
				FConnectionOptions.Add(new TBooleanOption("AutoTranslate", 1026, new __na21253d601aa31a4612b438b[]{Devart.Sdac.TOLEDBConnection.ConnectionSelfRef.Instance, Devart.Sdac.TMSConnectionParameters.MSConnectionParametersFactory.Instance}, VariantHelper.op_Implicit(true), true, null));
				FConnectionOptions.Add(new TStringOption("NetworkLibrary", 1019, new __na21253d601aa31a4612b438b[]{Devart.Sdac.TOLEDBConnection.ConnectionSelfRef.Instance, Devart.Sdac.TMSConnectionParameters.MSConnectionParametersFactory.Instance}, VariantHelper.op_Implicit(""), true, null));
				FConnectionOptions.Add(new TStringOption("ApplicationName", 1023, new __na21253d601aa31a4612b438b[]{Devart.Sdac.TOLEDBConnection.ConnectionSelfRef.Instance, Devart.Sdac.TMSConnectionParameters.MSConnectionParametersFactory.Instance}, VariantHelper.op_Implicit(""), true, null));
				FConnectionOptions.Add(new TStringOption("WorkstationID", 1024, new __na21253d601aa31a4612b438b[]{Devart.Sdac.TOLEDBConnection.ConnectionSelfRef.Instance, Devart.Sdac.TMSConnectionParameters.MSConnectionParametersFactory.Instance}, VariantHelper.op_Implicit(""), true, null));
				// Integer values are cast to the narrowest type that holds them: 0, 10, 15, 60 and
				// 100 fit SByte (up to 127), 128 needs Byte (up to 255), and 640, 2000 and 4096
				// need Int16. A constant pushed past its cast type's range fails to compile, so
				// widen the cast when raising a number.
				FConnectionOptions.Add(new TIntegerOption("PacketSize", 1020, new __na21253d601aa31a4612b438b[]{Devart.Sdac.TOLEDBConnection.ConnectionSelfRef.Instance, Devart.Sdac.TMSConnectionParameters.MSConnectionParametersFactory.Instance}, VariantHelper.op_Implicit((System.Int16)4096), true, null));
				// From here to the end of the list, every option names only the connection class
				// object, except ApplicationIntent, which also names the connection-parameters
				// object.
				FConnectionOptions.Add(new TStringOption("InitialFileName", 1031, new __na21253d601aa31a4612b438b[]{Devart.Sdac.TOLEDBConnection.ConnectionSelfRef.Instance}, VariantHelper.op_Implicit(""), true, null));
				FConnectionOptions.Add(new TBooleanOption("MultipleActiveResultSets", 1032, new __na21253d601aa31a4612b438b[]{Devart.Sdac.TOLEDBConnection.ConnectionSelfRef.Instance}, VariantHelper.op_Implicit(false), true, null));
				FConnectionOptions.Add(new TStringOption("FailoverPartner", 1040, new __na21253d601aa31a4612b438b[]{Devart.Sdac.TOLEDBConnection.ConnectionSelfRef.Instance}, VariantHelper.op_Implicit(""), true, null));
				FConnectionOptions.Add(new TBooleanOption("TrustServerCertificate", 1043, new __na21253d601aa31a4612b438b[]{Devart.Sdac.TOLEDBConnection.ConnectionSelfRef.Instance}, VariantHelper.op_Implicit(false), true, null));
				FConnectionOptions.Add(new TIntegerOption("LockTimeout", 1047, new __na21253d601aa31a4612b438b[]{Devart.Sdac.TOLEDBConnection.ConnectionSelfRef.Instance}, VariantHelper.op_Implicit((System.Int16)2000), false, null));
				FConnectionOptions.Add(new TEnumeratorOption("ApplicationIntent", 1073, new __na21253d601aa31a4612b438b[]{Devart.Sdac.TOLEDBConnection.ConnectionSelfRef.Instance, Devart.Sdac.TMSConnectionParameters.MSConnectionParametersFactory.Instance}, Devart.Sdac.TApplicationIntent.aiReadWrite, typeof(Devart.Sdac.TApplicationIntent), true));
				FConnectionOptions.Add(new TEnumeratorOption("CompactInitMode", 1054, new __na21253d601aa31a4612b438b[]{Devart.Sdac.TOLEDBConnection.ConnectionSelfRef.Instance}, Devart.Sdac.TMSInitMode.imReadWrite, typeof(Devart.Sdac.TMSInitMode), true));
				// GetSystemDefaultLCID is called once, while the list is built. The value reflects
				// the machine's locale at that moment and is not read again, because later calls
				// return the cached list.
				FConnectionOptions.Add(new TIntegerOption("CompactLocaleIdentifier", 1070, new __na21253d601aa31a4612b438b[]{Devart.Sdac.TOLEDBConnection.ConnectionSelfRef.Instance}, VariantHelper.op_Implicit(Borland.Vcl.Units.Windows.GetSystemDefaultLCID()), true, null));
				FConnectionOptions.Add(new TIntegerOption("CompactLockEscalation", 1053, new __na21253d601aa31a4612b438b[]{Devart.Sdac.TOLEDBConnection.ConnectionSelfRef.Instance}, VariantHelper.op_Implicit((System.SByte)100), false, null));
				FConnectionOptions.Add(new TEnumeratorOption("CompactTransactionCommitMode", 1051, new __na21253d601aa31a4612b438b[]{Devart.Sdac.TOLEDBConnection.ConnectionSelfRef.Instance}, Devart.Sdac.TCompactCommitMode.cmAsynchCommit, typeof(Devart.Sdac.TCompactCommitMode), false));
				FConnectionOptions.Add(new TIntegerOption("CompactMaxDatabaseSize", 1039, new __na21253d601aa31a4612b438b[]{Devart.Sdac.TOLEDBConnection.ConnectionSelfRef.Instance}, VariantHelper.op_Implicit((System.Byte)128), true, null));
				FConnectionOptions.Add(new TIntegerOption("CompactMaxBufferSize", 1049, new __na21253d601aa31a4612b438b[]{Devart.Sdac.TOLEDBConnection.ConnectionSelfRef.Instance}, VariantHelper.op_Implicit((System.Int16)640), true, null));
				FConnectionOptions.Add(new TStringOption("CompactTempFileDirectory", 1044, new __na21253d601aa31a4612b438b[]{Devart.Sdac.TOLEDBConnection.ConnectionSelfRef.Instance}, VariantHelper.op_Implicit(""), true, null));
				FConnectionOptions.Add(new TIntegerOption("CompactTempFileMaxSize", 1045, new __na21253d601aa31a4612b438b[]{Devart.Sdac.TOLEDBConnection.ConnectionSelfRef.Instance}, VariantHelper.op_Implicit((System.Byte)128), true, null));
				FConnectionOptions.Add(new TIntegerOption("CompactDefaultLockEscalation", 1046, new __na21253d601aa31a4612b438b[]{Devart.Sdac.TOLEDBConnection.ConnectionSelfRef.Instance}, VariantHelper.op_Implicit((System.SByte)100), true, null));
				FConnectionOptions.Add(new TIntegerOption("CompactAutoShrinkThreshold", 1048, new __na21253d601aa31a4612b438b[]{Devart.Sdac.TOLEDBConnection.ConnectionSelfRef.Instance}, VariantHelper.op_Implicit((System.SByte)60), true, null));
				FConnectionOptions.Add(new TIntegerOption("CompactFlushInterval", 1050, new __na21253d601aa31a4612b438b[]{Devart.Sdac.TOLEDBConnection.ConnectionSelfRef.Instance}, VariantHelper.op_Implicit((System.SByte)10), true, null));
				FConnectionOptions.Add(new TEnumeratorOption("CompactVersion", 1056, new __na21253d601aa31a4612b438b[]{Devart.Sdac.TOLEDBConnection.ConnectionSelfRef.Instance}, Devart.Sdac.TCompactVersion.cvAuto, typeof(Devart.Sdac.TCompactVersion), true));
			}
			result = FConnectionOptions;
			return result;
		}

		/// <summary>
		/// Built lazily like the connection list, with both options tied to the command class
		/// object. CommandTimeout and DescribeParams reuse ids 1015 and 54, which the data-set list
		/// also uses.
		/// </summary>
		public override TOptionsList GetSQLOptions()
		{
			TOptionsList result;
			if ((FSQLOptions == null)) 
			{
				FSQLOptions = new TOptionsList((Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as Devart.UniDac.SQLServer.TSQLServerUniProvider.MetaClass).GetProviderName());
				FSQLOptions.Add(new TIntegerOption("CommandTimeout", 1015, new __na21253d601aa31a4612b438b[]{Devart.Sdac.TOLEDBCommand.CommandFactory.Instance}, VariantHelper.op_Implicit((System.SByte)0), false, null));
				FSQLOptions.Add(new TBooleanOption("DescribeParams", 54, new __na21253d601aa31a4612b438b[]{Devart.Sdac.TOLEDBCommand.CommandFactory.Instance}, VariantHelper.op_Implicit(false), false, null));
			}
			result = FSQLOptions;
			return result;
		}

		public override TOptionsList GetDataSetOptions()
		{
			TOptionsList result;
			if ((FDataSetOptions == null)) 
			{
				FDataSetOptions = new TOptionsList((Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as Devart.UniDac.SQLServer.TSQLServerUniProvider.MetaClass).GetProviderName());
				// Seven of these ten options are tied to the record-set object. QueryIdentity and
				// CheckRowVersion go to the data-set service prototype, and DescribeParams goes to
				// the command class object, as in the SQL list.
				FDataSetOptions.Add(new TBooleanOption("FetchAll", 22, new __na21253d601aa31a4612b438b[]{Devart.Sdac.TOLEDBRecordSet.BlobTypeChecker.Instance}, VariantHelper.op_Implicit(true), false, null));
				FDataSetOptions.Add(new TIntegerOption("CommandTimeout", 1015, new __na21253d601aa31a4612b438b[]{Devart.Sdac.TOLEDBRecordSet.BlobTypeChecker.Instance}, VariantHelper.op_Implicit((System.SByte)0), false, null));
				FDataSetOptions.Add(new TBooleanOption("UniqueRecords", 1008, new __na21253d601aa31a4612b438b[]{Devart.Sdac.TOLEDBRecordSet.BlobTypeChecker.Instance}, VariantHelper.op_Implicit(true), false, null));
				FDataSetOptions.Add(new TBooleanOption("HideSystemUniqueFields", 1071, new __na21253d601aa31a4612b438b[]{Devart.Sdac.TOLEDBRecordSet.BlobTypeChecker.Instance}, VariantHelper.op_Implicit(true), false, null));
				FDataSetOptions.Add(new TBooleanOption("CursorUpdate", 1012, new __na21253d601aa31a4612b438b[]{Devart.Sdac.TOLEDBRecordSet.BlobTypeChecker.Instance}, VariantHelper.op_Implicit(true), false, null));
				FDataSetOptions.Add(new TBooleanOption("QueryIdentity", 101, new __na21253d601aa31a4612b438b[]{Devart.Sdac.TCustomMSDataSetService.DataSetServiceFactory.DataSetServicePrototype}, VariantHelper.op_Implicit(true), false, null));
				FDataSetOptions.Add(new TBooleanOption("CheckRowVersion", 102, new __na21253d601aa31a4612b438b[]{Devart.Sdac.TCustomMSDataSetService.DataSetServiceFactory.DataSetServicePrototype}, VariantHelper.op_Implicit(false), false, null));
				FDataSetOptions.Add(new TBooleanOption("DisableMultipleResults", 1066, new __na21253d601aa31a4612b438b[]{Devart.Sdac.TOLEDBRecordSet.BlobTypeChecker.Instance}, VariantHelper.op_Implicit(false), false, null));
				FDataSetOptions.Add(new TBooleanOption("DescribeParams", 54, new __na21253d601aa31a4612b438b[]{Devart.Sdac.TOLEDBCommand.CommandFactory.Instance}, VariantHelper.op_Implicit(false), false, null));
				FDataSetOptions.Add(new TEnumeratorOption("CursorType", 1009, new __na21253d601aa31a4612b438b[]{Devart.Sdac.TOLEDBRecordSet.BlobTypeChecker.Instance}, Devart.Sdac.TMSCursorType.ctDefaultResultSet, typeof(Devart.Sdac.TMSCursorType), false));
			}
			result = FDataSetOptions;
			return result;
		}

		/// <summary>
		/// Created on first call like the others but never filled, so callers get a non-null list
		/// titled with the provider name that holds no options.
		/// </summary>
		public override TOptionsList GetScriptOptions()
		{
			TOptionsList result;
			if ((FScriptOptions == null)) 
				FScriptOptions = new TOptionsList((Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as Devart.UniDac.SQLServer.TSQLServerUniProvider.MetaClass).GetProviderName());
			result = FScriptOptions;
			return result;
		}

		/// <summary>
		/// All six loader options are tied to the loader prototype, the object GetLoaderClass
		/// returns. RowsPerBatch and KilobytesPerBatch both pass 0 cast to SByte.
		/// </summary>
		public override TOptionsList GetLoaderOptions()
		{
			TOptionsList result;
			if ((FLoaderOptions == null)) 
			{
				FLoaderOptions = new TOptionsList((Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as Devart.UniDac.SQLServer.TSQLServerUniProvider.MetaClass).GetProviderName());
				FLoaderOptions.Add(new TBooleanOption("KeepIdentity", 1060, new __na21253d601aa31a4612b438b[]{Devart.Sdac.TOLEDBLoader.LoaderFactory.LoaderPrototype}, VariantHelper.op_Implicit(false), false, null));
				FLoaderOptions.Add(new TBooleanOption("KeepNulls", 1061, new __na21253d601aa31a4612b438b[]{Devart.Sdac.TOLEDBLoader.LoaderFactory.LoaderPrototype}, VariantHelper.op_Implicit(false), false, null));
				FLoaderOptions.Add(new TIntegerOption("RowsPerBatch", 1062, new __na21253d601aa31a4612b438b[]{Devart.Sdac.TOLEDBLoader.LoaderFactory.LoaderPrototype}, VariantHelper.op_Implicit((System.SByte)0), false, null));
				FLoaderOptions.Add(new TIntegerOption("KilobytesPerBatch", 1063, new __na21253d601aa31a4612b438b[]{Devart.Sdac.TOLEDBLoader.LoaderFactory.LoaderPrototype}, VariantHelper.op_Implicit((System.SByte)0), false, null));
				FLoaderOptions.Add(new TBooleanOption("LockTable", 1064, new __na21253d601aa31a4612b438b[]{Devart.Sdac.TOLEDBLoader.LoaderFactory.LoaderPrototype}, VariantHelper.op_Implicit(false), false, null));
				FLoaderOptions.Add(new TBooleanOption("CheckConstraints", 1065, new __na21253d601aa31a4612b438b[]{Devart.Sdac.TOLEDBLoader.LoaderFactory.LoaderPrototype}, VariantHelper.op_Implicit(false), false, null));
			}
			result = FLoaderOptions;
			return result;
		}

		/// <summary>
		/// Holds a single option, tied to the dump-processor prototype that GetDumpProcessorClass
		/// returns.
		/// </summary>
		public override TOptionsList GetDumpOptions()
		{
			TOptionsList result;
			if ((FDumpOptions == null)) 
			{
				FDumpOptions = new TOptionsList((Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as Devart.UniDac.SQLServer.TSQLServerUniProvider.MetaClass).GetProviderName());
				FDumpOptions.Add(new TBooleanOption("IdentityInsert", 105, new __na21253d601aa31a4612b438b[]{Devart.Sdac.TCustomMSDumpProcessor.DumpProcessorFactory.DumpProcessorPrototype}, VariantHelper.op_Implicit(false), false, null));
			}
			result = FDumpOptions;
			return result;
		}

		/// <summary>
		/// Returns the constant "dbo" on every call, with no lookup against the connection or
		/// current user.
		/// </summary>
		public override string DefaultTableSchema()
		{
			string result;
			
			result = "dbo";
			return result;
		}

	}
}
