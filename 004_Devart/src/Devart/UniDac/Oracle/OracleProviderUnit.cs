/*
 * Plugs Oracle into the unified data-access layer through a provider class and a script processor
 * class, each paired with a singleton descriptor that names its class, links to a parent
 * descriptor and creates instances. The framework asks the provider for the Oracle-specific
 * classes it needs, such as connection, command, record set, loader and metadata, and each getter
 * returns a shared descriptor. The provider also maps parameter data types to parameter object
 * classes, builds those objects, and presets some properties on new connections and commands.
 * Option lists for connections, data sets, SQL, scripts and the loader are built on first request
 * and kept in fields. Static constructors chain so that touching either descriptor also runs the
 * Oracle unit's class initializer.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using System;
using System.Runtime.InteropServices;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.Odac;

namespace Devart.UniDac.Oracle
{
	//UnitName: Devart.UniDac.Oracle.OracleUniProvider
	
	[TUnitName("Devart.UniDac.Oracle.OracleUniProvider")]
	public partial class TOracleUniProvider : TUniProvider
	{
		
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class OracleProviderDescriptor : TUniProvider.UniProviderClass
		{
			/// <summary>
			/// Singleton set by the static constructor; the new modifier hides the base
			/// descriptor's Instance, so code reaching it through the base type gets the base
			/// descriptor instead.
			/// </summary>
			public static new OracleProviderDescriptor Instance;
			/// <summary>
			/// Records which type this descriptor creates and links it to the generic provider
			/// descriptor as its parent, forming a chain of parent descriptors.
			/// </summary>
			public OracleProviderDescriptor()
			{
				FInstanceTypeHandle = typeof(TOracleUniProvider).TypeHandle;
				FClassParent = TUniProvider.UniProviderClass.Instance;
			}
			
			/// <summary>
			/// Instance is assigned before the provider's static constructor is forced to run, so
			/// any code run by that initialization that reads Instance finds it already set.
			/// </summary>
			static OracleProviderDescriptor()
			{
				Instance = new TOracleUniProvider.OracleProviderDescriptor();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOracleUniProvider).TypeHandle);
			}
			
			/// <summary>
			/// This name also becomes the title of every option list that this provider builds
			/// below.
			/// </summary>
			public override string GetProviderName()
			{
				return "Oracle";
			}
			
			/// <summary>
			/// Owned variant; the owner is passed through to the component base constructor.
			/// </summary>
			public override object CreateInstance(System.ComponentModel.Component AOwner)
			{
				return new TOracleUniProvider(AOwner);
			}
			
			public override object CreateInstance()
			{
				return new TOracleUniProvider();
			}
		}
		public override bool NeedRecreateProcCall()
		{
			return true;
		}
		
		public override bool NeedComplexUpdateFieldDefList()
		{
			return true;
		}
		
		/// <summary>
		/// Every getter from here to GetConverterManagerClass returns a shared singleton
		/// descriptor, not a new object, so repeated calls hand back the same reference.
		/// </summary>
		public override TSQLParser.SqlParserClass GetParserClass()
		{
			return OraParser2.OraParserPrototype.Instance;
		}
		
		public override TCRConnectionParameters.ConnectionParametersClass GetConnectionParametersClass()
		{
			return TOraConnectionParameters.ConnectionParametersClassFactory.Instance;
		}
		
		public override TCRConnectionPoolManager.ConnectionPoolManagerClass GetConnectionPoolingManagerClass()
		{
			return TOraConnectionPoolManager.OraConnectionPoolManagerClass.Instance;
		}
		
		public override TCRConnection.ConnectionClass GetConnectionClass()
		{
			return OraConnection.OraConnectionPrototype.Instance;
		}
		
		public override TCRServerEnumerator.ServerEnumeratorFactory GetServerEnumeratorClass()
		{
			return TOraServerEnumerator.OraServerEnumeratorClass.Instance;
		}
		
		public override Devart.Dac.TCRTransaction.TransactionClass GetTransactionClass()
		{
			return OraTransaction.OraTransactionPrototype.Instance;
		}
		
		public override TCRCommand.CommandClass GetCommandClass()
		{
			return OraCommand.OraCommandPrototype.Instance;
		}
		
		public override TCRRecordSet.RecordSetClass GetRecordSetClass()
		{
			return OraRecordSet.OraFieldTypes.Instance;
		}
		
		public override TDADataSetService.DataSetServiceFactory GetDataSetServiceClass()
		{
			return TCustomOraDataSetService.CustomOraDataSetServiceClass.Instance;
		}
		
		public override TDAScriptProcessor.ScriptProcessorClass GetScriptProcessorClass()
		{
			// Hands out the descriptor of the script processor class declared later in this file,
			// so scripts run by this provider use TUniOraScriptProcessor.
			return TUniOraScriptProcessor.ScriptProcessorDescriptor.Instance;
		}
		
		public override TCRLoader.CRLoaderClass GetLoaderClass()
		{
			return TOCILoader.OCILoaderClass.Instance;
		}
		
		public override TCRAlerter.AlerterClass GetAlerterClass()
		{
			return OraAlerter.OraAlerterPrototype.Instance;
		}
		
		public override TDADumpProcessor.DADumpProcessorClass GetDumpProcessorClass()
		{
			return TCustomOraDumpProcessor.OraDumpProcessorClass.Instance;
		}
		
		public override TCRMetaData.MetaDataFactory GetMetaDataClass()
		{
			return TOCIMetaData.OciMetaDataClass.Instance;
		}

        public override TConnectDialogService.ConnectDialogServiceClass GetConnectDialogServiceClass()
        {
            return TOraConnectDialogService.OraConnectDialogServiceClass.Instance;
        }
		
		public override TDAFieldTypeMap.FieldTypeMapFactory GetFieldTypeMapClass()
		{
			return TCustomOraFieldTypeMap.OraFieldTypeMapClass.Instance;
		}
		
		public override TUniSqlFormatter.UniSqlFormatterClass GetSqlFormatterClass()
		{
			return TOraSqlFormatter.OraSqlFormatterClass.Instance;
		}
		
		public override TConverterManager.ConverterManagerClass GetConverterManagerClass()
		{
			return OraConverterManager2.OraConverterManagerPrototype.Instance;
		}
		
		/// <summary>
		/// Returns the class used for a parameter's value object, chosen only by its data type.
		/// ftBlob and ftMemo map to the generic compressed blob, the Oracle LOB types to the Oracle
		/// compressed blob, and ftCursor to OraCursor.
		/// </summary>
		[return: TAliasType(typeof(DelphiClassRef))]
		public override DelphiClassRef GetParamObjectClass(TDAParam Param)
		{
			
			TFieldType dataType = Param.DataType;
			if (dataType == TFieldType.ftBlob || dataType == TFieldType.ftMemo)
			{
				return TCompressedBlob.CompressedBlobFactory.Instance;
			}
			
			
			if (dataType == TFieldType.ftOraBlob || dataType == TFieldType.ftOraClob)
			{
				return OraCompressedBlob.OraCompressedBlobPrototype.Instance;
			}
			
			
			if (dataType == TFieldType.ftCursor)
			{
				return OraCursor.OraCursorPrototype.Instance;
			}
			
			// Any other type, for example ftString, raises an exception whose message is loaded
			// from the SUnknownDataType resource string; no class is returned for it.
			throw new System.Exception(Borland.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SUnknownDataType"));
		}
		
		/// <summary>
		/// Applies fixed property ids to new Oracle connections and commands, then lets the base
		/// class apply the supplied option strings.
		/// </summary>
		public override void SetObjectProps(object Obj, TStrings Options, bool SetAllProps)
		{
			
			// The match uses class identity, so an object whose class only derives from
			// OraConnection skips this branch.
			if (TObjectHelper.ClassType(Obj) == OraConnection.OraConnectionPrototype.Instance)
			{
				((OraConnection) (Obj)).SetProp(1048, true);
				((OraConnection) (Obj)).SetProp(1049, true);
			}
			else
			{
				
				if (TObjectHelper.ClassType(Obj) == OraCommand.OraCommandPrototype.Instance)
				{
					((OraCommand) (Obj)).SetProp(1054, false);
					((OraCommand) (Obj)).SetProp(1055, true);
				}
			}
			
			// The base call runs after the presets, so any value it writes to the same property
			// ids replaces them.
			base.SetObjectProps(Obj, Options, SetAllProps);
		}
		
		/// <summary>
		/// Must stay in step with GetParamObjectClass: each data type mapped to a class there is
		/// built as an instance of that same class here.
		/// </summary>
		public override TSharedObject CreateParamObject(TDAParam Param)
		{
			// Each call returns a new object; nothing is cached per parameter.
			switch (Param.DataType)
			{
				case TFieldType.ftCursor:
					return new OraCursor();
				case TFieldType.ftOraBlob:
				case TFieldType.ftOraClob:
					// The LOB is created with no handle; binding the parameter attaches one.
					OraCompressedBlob Result = new OraCompressedBlob(IntPtr.Zero);
					// BLOBs take the else branch and never get the Unicode flag.
					if (Param.DataType == TFieldType.ftOraClob)
					{
						// National is read only when the parameter is a TOraParam. A National
						// TOraParam gets ltNClob, while a plain TDAParam of type ftOraClob gets
						// ltClob.
						Result.LobType = Param is TOraParam && ((TOraParam)Param).National ? TLobType.ltNClob : TLobType.ltClob;
						// Unicode is only ever switched on here, and only for character LOBs.
						if (Devart.Odac.Units.OraCall.OCIUnicode)
							Result.IsUnicode = true;
					}
					else
						Result.LobType = TLobType.ltBlob;
					return Result;
				default:
					// Every other type, ftBlob and ftMemo included, is built by the base
					// implementation.
					return base.CreateParamObject(Param);
			}
		}

		public override TOptionsList GetConnectionOptions()
		{
			// Built once and cached; each option pairs its name with the property id SetProp takes
			// and the classes that receive it.
			if (FConnectionOptions == null)
			{
				// The list title comes from the descriptor of this object's runtime class, found
				// through ClassOf(this) and cast to the Oracle descriptor. The list is created
				// once and then shared by every later caller.
				FConnectionOptions = new TOptionsList(((TOracleUniProvider.OracleProviderDescriptor) (Borland.Delphi.Units.System.ClassOf(this))).GetProviderName());
				FConnectionOptions.Add(new TIntegerOption("CharLength", 1009, new DelphiClassRef[] { OraConnection.OraConnectionPrototype.Instance }, (sbyte)0, false));
				FConnectionOptions.Add(new TStringOption("Charset", 1015, new DelphiClassRef[] { OraConnection.OraConnectionPrototype.Instance }, "", true));
				FConnectionOptions.Add(new TBooleanOption("UseUnicode", 1023, new DelphiClassRef[] { OraConnection.OraConnectionPrototype.Instance, TOraConnectionParameters.ConnectionParametersClassFactory.Instance }, false, true));
				FConnectionOptions.Add(new TStringOption("DateFormat", 1006, new DelphiClassRef[] { OraConnection.OraConnectionPrototype.Instance }, "", false));
				FConnectionOptions.Add(new TStringOption("DateLanguage", 1016, new DelphiClassRef[] { OraConnection.OraConnectionPrototype.Instance }, "", false));
				FConnectionOptions.Add(new TBooleanOption("UseOCI7", 1046, new DelphiClassRef[] { OraConnection.OraConnectionPrototype.Instance, TOraConnectionParameters.ConnectionParametersClassFactory.Instance }, false, false));
				FConnectionOptions.Add(new TEnumeratorOption("OptimizerMode", 1045, new DelphiClassRef[] { OraConnection.OraConnectionPrototype.Instance, TOraConnectionParameters.ConnectionParametersClassFactory.Instance }, TOptimizerMode.omDefault, typeof(TOptimizerMode), false));
				FConnectionOptions.Add(new TIntegerOption("ConnectionTimeout", 1031, new DelphiClassRef[] { OraConnection.OraConnectionPrototype.Instance, TOraConnectionParameters.ConnectionParametersClassFactory.Instance }, (sbyte)0, true));
				FConnectionOptions.Add(new TBooleanOption("StatementCache", 1033, new DelphiClassRef[] { OraConnection.OraConnectionPrototype.Instance, TOraConnectionParameters.ConnectionParametersClassFactory.Instance }, false, false));
				FConnectionOptions.Add(new TIntegerOption("StatementCacheSize", 1034, new DelphiClassRef[] { OraConnection.OraConnectionPrototype.Instance, TOraConnectionParameters.ConnectionParametersClassFactory.Instance }, (sbyte)20, false));
				FConnectionOptions.Add(new TStringOption("ClientIdentifier", 1044, new DelphiClassRef[] { OraConnection.OraConnectionPrototype.Instance, TOraConnectionParameters.ConnectionParametersClassFactory.Instance }, "", false));
				// Direct is also delivered to the server enumerator and the connect dialog
				// service, so it affects server listing and the connect dialog as well as
				// connections.
				FConnectionOptions.Add(new TBooleanOption("Direct", 1043, new DelphiClassRef[] { OraConnection.OraConnectionPrototype.Instance, TOraConnectionParameters.ConnectionParametersClassFactory.Instance, TOraServerEnumerator.OraServerEnumeratorClass.Instance, TOraConnectDialogService.OraConnectDialogServiceClass.Instance }, false, true));
				FConnectionOptions.Add(new TEnumeratorOption("ConnectMode", 1008, new DelphiClassRef[] { OraConnection.OraConnectionPrototype.Instance, TOraConnectionParameters.ConnectionParametersClassFactory.Instance }, Devart.Odac.TConnectMode.cmNormal, typeof(Devart.Odac.TConnectMode), true));
				FConnectionOptions.Add(new TBooleanOption("ThreadSafety", 1002, new DelphiClassRef[] { OraConnection.OraConnectionPrototype.Instance }, true, false));
				FConnectionOptions.Add(new TStringOption("HomeName", 1042, new DelphiClassRef[] { OraConnection.OraConnectionPrototype.Instance, TOraConnectionParameters.ConnectionParametersClassFactory.Instance, TOraServerEnumerator.OraServerEnumeratorClass.Instance }, "", true));
				FConnectionOptions.Add(new TStringOption("Schema", 1047, new DelphiClassRef[] { OraConnection.OraConnectionPrototype.Instance, TOraConnectionParameters.ConnectionParametersClassFactory.Instance }, "", true));
				// Pooling type goes only to connection parameters. Id 101 also appears as
				// KeySequence in the data-set options, but that entry targets a different class.
				FConnectionOptions.Add(new TEnumeratorOption("PoolingType", 101, new DelphiClassRef[] { TOraConnectionParameters.ConnectionParametersClassFactory.Instance }, TOraPoolingType.optLocal, typeof(TOraPoolingType), false));
				FConnectionOptions.Add(new TIntegerOption("PrecisionSmallint", 1050, new DelphiClassRef[] { OraConnection.OraConnectionPrototype.Instance }, (sbyte)4, false));
				FConnectionOptions.Add(new TIntegerOption("PrecisionInteger", 1024, new DelphiClassRef[] { OraConnection.OraConnectionPrototype.Instance }, (sbyte)9, false));
				FConnectionOptions.Add(new TIntegerOption("PrecisionLargeint", 1051, new DelphiClassRef[] { OraConnection.OraConnectionPrototype.Instance }, (sbyte)18, false));
				FConnectionOptions.Add(new TIntegerOption("PrecisionFloat", 1025, new DelphiClassRef[] { OraConnection.OraConnectionPrototype.Instance }, (sbyte)0, false));
				// Both BCD precision options are held as strings containing two comma-separated
				// numbers, not as integers.
				FConnectionOptions.Add(new TStringOption("PrecisionBCD", 1052, new DelphiClassRef[] { OraConnection.OraConnectionPrototype.Instance }, "14,4", false));
				FConnectionOptions.Add(new TStringOption("PrecisionFMTBCD", 1053, new DelphiClassRef[] { OraConnection.OraConnectionPrototype.Instance }, "38,38", false));
			}
			return FConnectionOptions;
		}

		public override TOptionsList GetDataSetOptions()
		{
			// Same lazy build-and-cache pattern as the connection options. A fresh provider
			// instance builds its own list.
			if (FDataSetOptions == null)
			{
				FDataSetOptions = new TOptionsList(((TOracleUniProvider.OracleProviderDescriptor) (Borland.Delphi.Units.System.ClassOf(this))).GetProviderName());
				FDataSetOptions.Add(new TBooleanOption("FetchAll", 22, new DelphiClassRef[] { OraRecordSet.OraFieldTypes.Instance }, false));
				FDataSetOptions.Add(new TBooleanOption("AutoClose", 1003, new DelphiClassRef[] { OraRecordSet.OraFieldTypes.Instance }, false));
				FDataSetOptions.Add(new TBooleanOption("FieldsAsString", 50, new DelphiClassRef[] { OraCommand.OraCommandPrototype.Instance }, false));
				FDataSetOptions.Add(new TBooleanOption("DeferredLobRead", 1007, new DelphiClassRef[] { OraRecordSet.OraFieldTypes.Instance }, false));
				FDataSetOptions.Add(new TBooleanOption("CacheLobs", 1010, new DelphiClassRef[] { OraCommand.OraCommandPrototype.Instance }, true));
				FDataSetOptions.Add(new TBooleanOption("ScrollableCursor", 1013, new DelphiClassRef[] { OraCommand.OraCommandPrototype.Instance }, false));
				FDataSetOptions.Add(new TBooleanOption("RawAsString", 1019, new DelphiClassRef[] { OraCommand.OraCommandPrototype.Instance }, false));
				FDataSetOptions.Add(new TBooleanOption("TemporaryLobUpdate", 1026, new DelphiClassRef[] { OraCommand.OraCommandPrototype.Instance }, true));
				// StatementCache reuses id 1033 from the connection options, but here it goes to
				// commands only.
				FDataSetOptions.Add(new TBooleanOption("StatementCache", 1033, new DelphiClassRef[] { OraCommand.OraCommandPrototype.Instance }, false));
				FDataSetOptions.Add(new TBooleanOption("ExtendedFieldsInfo", 51, new DelphiClassRef[] { OraRecordSet.OraFieldTypes.Instance }, false));
				// KeySequence and SequenceMode go to the data-set service, not to the command or
				// the record set.
				FDataSetOptions.Add(new TStringOption("KeySequence", 101, new DelphiClassRef[] { TCustomOraDataSetService.CustomOraDataSetServiceClass.Instance }, ""));
				FDataSetOptions.Add(new TEnumeratorOption("SequenceMode", 102, new DelphiClassRef[] { TCustomOraDataSetService.CustomOraDataSetServiceClass.Instance }, TSequenceMode.smPost, typeof(TSequenceMode)));
				FDataSetOptions.Add(new TBooleanOption("NonBlocking", 1001, new DelphiClassRef[] { OraCommand.OraCommandPrototype.Instance }, false));
			}
			return FDataSetOptions;
		}

		public override TOptionsList GetSQLOptions()
		{
			if (FSQLOptions == null)
			{
				// The SQL options repeat three data-set entries with the same ids, defaults and
				// target class.
				FSQLOptions = new TOptionsList(((TOracleUniProvider.OracleProviderDescriptor) (Borland.Delphi.Units.System.ClassOf(this))).GetProviderName());
				FSQLOptions.Add(new TBooleanOption("StatementCache", 1033, new DelphiClassRef[] { OraCommand.OraCommandPrototype.Instance }, false));
				FSQLOptions.Add(new TBooleanOption("TemporaryLobUpdate", 1026, new DelphiClassRef[] { OraCommand.OraCommandPrototype.Instance }, true));
				FSQLOptions.Add(new TBooleanOption("NonBlocking", 1001, new DelphiClassRef[] { OraCommand.OraCommandPrototype.Instance }, false));
			}
			
			return FSQLOptions;
		}
		
		public override TOptionsList GetScriptOptions()
		{
			if (FScriptOptions == null)
			{
				// The script list is created with no entries, so callers still receive a non-null
				// list to look names up in.
				FScriptOptions = new TOptionsList(((TOracleUniProvider.OracleProviderDescriptor) (Borland.Delphi.Units.System.ClassOf(this))).GetProviderName());
			}
			
			return FScriptOptions;
		}
		
		public override TOptionsList GetLoaderOptions()
		{
			if (FLoaderOptions == null)
			{
				FLoaderOptions = new TOptionsList(((TOracleUniProvider.OracleProviderDescriptor) (Borland.Delphi.Units.System.ClassOf(this))).GetProviderName());
				// DirectPath is the loader's only option and goes to the OCI loader class.
				FLoaderOptions.Add(new TBooleanOption("DirectPath", 1059, new DelphiClassRef[] { TOCILoader.OCILoaderClass.Instance }, true));
			}
			
			return FLoaderOptions;
		}
		
		/// <summary>
		/// Forces the Oracle unit type's class constructor to run. Because the descriptor's static
		/// constructor triggers this one, touching the descriptor initializes the unit as well.
		/// </summary>
		static TOracleUniProvider()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Oracle.Units.OracleUniProvider).TypeHandle);
		}
		
		/// <summary>
		/// Unowned instance, used by the descriptor's parameterless CreateInstance.
		/// </summary>
		public TOracleUniProvider() : 
				base()
		{
		}

        public TOracleUniProvider(System.ComponentModel.Component AOwner) 
            : base(AOwner)
        {
        }
	}
	
	//UnitName: Devart.UniDac.Oracle.OracleUniProvider
	
	[TUnitName("Devart.UniDac.Oracle.OracleUniProvider")]
	public partial class TUniOraScriptProcessor : TCustomOraScriptProcessor
	{
		
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class ScriptProcessorDescriptor : TCustomOraScriptProcessor.ScriptProcessorDescriptorBase
		{
			/// <summary>
			/// Singleton descriptor for the script processor; it hides the base descriptor's
			/// Instance in the same way as the provider descriptor.
			/// </summary>
			public static new ScriptProcessorDescriptor Instance;

			/// <summary>
			/// Points the descriptor at TUniOraScriptProcessor and chains it to the base Oracle
			/// script processor descriptor as its parent.
			/// </summary>
			public ScriptProcessorDescriptor()
			{
				FInstanceTypeHandle = typeof(TUniOraScriptProcessor).TypeHandle;
				FClassParent = TCustomOraScriptProcessor.ScriptProcessorDescriptorBase.Instance;
			}
			
			/// <summary>
			/// Assigns Instance first, then runs TUniOraScriptProcessor's static constructor, which
			/// in turn runs the Oracle unit initializer.
			/// </summary>
			static ScriptProcessorDescriptor()
			{
				Instance = new TUniOraScriptProcessor.ScriptProcessorDescriptor();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TUniOraScriptProcessor).TypeHandle);
			}
			
			/// <summary>
			/// Every created processor is bound to the script passed in as Owner.
			/// </summary>
			public override object CreateInstance(TDAScript Owner)
			{
				return new TUniOraScriptProcessor(Owner);
			}
		}
		/// <summary>
		/// Uses the same unit initializer as the provider, so whichever class is touched first runs
		/// it.
		/// </summary>
		static TUniOraScriptProcessor()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Oracle.Units.OracleUniProvider).TypeHandle);
		}
		
		public TUniOraScriptProcessor(TDAScript Owner) : 
				base(Owner)
		{
		}
	}
}
