/*
 * Implements the generic ODBC provider for UniDAC, which TDB2UniProvider builds on. Each
 * Get...Class override hands out a shared ODBC class object for parsing, connection, pooling,
 * commands, record sets, metadata, dumps, loading, formatting, conversion and more, so callers get
 * factories rather than instances. Parameter objects are created only for blob and memo
 * parameters, and any other data type raises an exception. The connection, SQL and data set option
 * lists are built lazily on first request and cached in the provider's fields.
 */
using System;
using Borland.Vcl;
using Borland.Delphi;

namespace Devart.UniDac.ODBC
{
	//====================================================================
	[TUnitName("Devart.UniDac.ODBC.ODBCUniProvider")]
	public class TODBCUniProvider : TUniProvider
	{
		public TODBCUniProvider(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
		public TODBCUniProvider() : base()
		{
		}
		
		static TODBCUniProvider()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.ODBC.Units.ODBCUniProvider).TypeHandle);
		}

		/// <summary>
		/// ODBC reports neither a database nor a port setting as supported; TDB2UniProvider
		/// overrides both to return true.
		/// </summary>
		public override bool IsDatabaseSupported()
		{
			bool Result = false;
			return Result;
		}

		public override bool IsPortSupported()
		{
			bool Result = false;
			return Result;
		}

		/// <summary>
		/// Subclasses that do not override this, such as TDB2UniProvider, inherit true.
		/// </summary>
		public override bool IsInOutParamSupported()
		{
			bool Result = true;
			return Result;
		}

		/// <summary>
		/// Unlike the other getters, this returns the SqlParserClass member of the ODBC parser
		/// factory rather than a SharedInstance or Instance singleton; the DB2 provider inherits it
		/// unchanged.
		/// </summary>
		public override Devart.Dac.TSQLParser.SqlParserClass GetParserClass()
		{
			Devart.Dac.TSQLParser.SqlParserClass Result;
			Result = Devart.ODBCDac.TODBCParser.ODBCParserFactory.SqlParserClass;
			return Result;
		}

		/// <summary>
		/// Each Get...Class override from here on returns a prebuilt shared class object, so
		/// repeated calls give the same object and touch no provider state.
		/// </summary>
		public override Devart.Dac.TCRConnectionParameters.ConnectionParametersClass GetConnectionParametersClass()
		{
			Devart.Dac.TCRConnectionParameters.ConnectionParametersClass Result;
			Result = Devart.ODBCDac.TODBCConnectionParameters.ODBCConnectionParametersClass.SharedInstance;
			return Result;
		}

		public override Devart.Dac.TCRConnectionPoolManager.ConnectionPoolManagerClass GetConnectionPoolingManagerClass()
		{
			Devart.Dac.TCRConnectionPoolManager.ConnectionPoolManagerClass Result;
			Result = Devart.ODBCDac.TODBCConnectionPoolManager.ODBCConnectionPoolManagerFactory.SharedInstance;
			return Result;
		}

		public override Devart.Dac.TCRConnection.ConnectionClass GetConnectionClass()
		{
			Devart.Dac.TCRConnection.ConnectionClass Result;
			Result = Devart.ODBCDac.TODBCConnection.ODBCConnectionFactory.SharedInstance;
			return Result;
		}

		public override Devart.Dac.TCRServerEnumerator.ServerEnumeratorFactory GetServerEnumeratorClass()
		{
			Devart.Dac.TCRServerEnumerator.ServerEnumeratorFactory Result;
			Result = Devart.ODBCDac.TODBCServerEnumerator.ODBCServerEnumeratorFactory.Instance;
			return Result;
		}

		public override Devart.Dac.TCRTransaction.TransactionClass GetTransactionClass()
		{
			Devart.Dac.TCRTransaction.TransactionClass Result;
			Result = Devart.ODBCDac.TODBCTransaction.ODBCTransactionFactory.Instance;
			return Result;
		}

		public override Devart.Dac.TCRCommand.CommandClass GetCommandClass()
		{
			Devart.Dac.TCRCommand.CommandClass Result;
			Result = Devart.ODBCDac.TODBCCommand.ODBCCommandFactory.SharedInstance;
			return Result;
		}

		public override Devart.Dac.TCRRecordSet.RecordSetClass GetRecordSetClass()
		{
			Devart.Dac.TCRRecordSet.RecordSetClass Result;
			Result = Devart.ODBCDac.TODBCRecordSet.ODBCRecordSetClass.SharedInstance;
			return Result;
		}

		public override Devart.Dac.TDADataSetService.DataSetServiceFactory GetDataSetServiceClass()
		{
			Devart.Dac.TDADataSetService.DataSetServiceFactory Result;
			Result = Devart.ODBCDac.TCustomODBCDataSetService.ODBCDataSetServiceFactory.Instance;
			return Result;
		}

		public override Devart.Dac.TDAScriptProcessor.ScriptProcessorClass GetScriptProcessorClass()
		{
			Devart.Dac.TDAScriptProcessor.ScriptProcessorClass Result;
			Result = Devart.ODBCDac.TODBCScriptProcessor.ODBCScriptProcessorFactory.Instance;
			return Result;
		}

		public override Devart.Dac.TCRLoader.CRLoaderClass GetLoaderClass()
		{
			Devart.Dac.TCRLoader.CRLoaderClass Result;
			Result = Devart.ODBCDac.TODBCLoader.ODBCLoaderFactory.Instance;
			return Result;
		}

		public override Devart.Dac.TDADumpProcessor.DADumpProcessorClass GetDumpProcessorClass()
		{
			Devart.Dac.TDADumpProcessor.DADumpProcessorClass Result;
			Result = Devart.ODBCDac.TCustomODBCDumpProcessor.ODBCDumpProcessorFactory.Instance;
			return Result;
		}

		public override Devart.Dac.TCRMetaData.MetaDataFactory GetMetaDataClass()
		{
			Devart.Dac.TCRMetaData.MetaDataFactory Result;
			Result = Devart.ODBCDac.TODBCMetaData.ODBCMetaDataFactory.Instance;
			return Result;
		}

		public override Devart.UniDac.TConnectDialogService.ConnectDialogServiceClass GetConnectDialogServiceClass()
		{
			Devart.UniDac.TConnectDialogService.ConnectDialogServiceClass Result;
			Result = Devart.UniDac.ODBC.TODBCConnectDialogService.ODBCConnectDialogServiceFactory.SharedInstance;
			return Result;
		}

		public override Devart.Dac.TDAFieldTypeMap.FieldTypeMapFactory GetFieldTypeMapClass()
		{
			Devart.Dac.TDAFieldTypeMap.FieldTypeMapFactory Result;
			Result = Devart.ODBCDac.TCustomODBCFieldTypeMap.ODBCFieldTypeMapFactory.Instance;
			return Result;
		}

		public override TUniSqlFormatter.UniSqlFormatterClass GetSqlFormatterClass()
		{
			TUniSqlFormatter.UniSqlFormatterClass Result;
			Result = Devart.UniDac.ODBC.TODBCFormatter.ODBCFormatterFactory.SharedInstance;
			return Result;
		}

		public override Devart.Dac.TConverterManager.ConverterManagerClass GetConverterManagerClass()
		{
			Devart.Dac.TConverterManager.ConverterManagerClass Result;
			Result = Devart.ODBCDac.TODBCConverterManager.ODBCConverterManagerFactory.SharedInstance;
			return Result;
		}

		/// <summary>
		/// Only ftBlob and ftMemo map to a parameter object class, the compressed blob class
		/// object. Any other data type, for example ftInteger, throws a System.Exception whose
		/// message __n1ed976cf218efd4876055e6d obtains from the DAConsts resource name
		/// SUnknownDataType. CreateParamObject below accepts the same set of types, so the class
		/// and the instance agree.
		/// </summary>
		[return: TAliasType(typeof(Borland.Delphi.DelphiClassRef))]
		public override Borland.Delphi.DelphiClassRef GetParamObjectClass(Devart.Dac.TDAParam Param)
		{
			Borland.Delphi.DelphiClassRef Result;
			TFieldType vt;
			vt = Param.DataType;
			switch (vt)
			{
				case TFieldType.ftBlob:
				case TFieldType.ftMemo:
					Result = Devart.Dac.TCompressedBlob.CompressedBlobFactory.Instance;
					break;

				default:
				{
					throw new System.Exception(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SUnknownDataType"));
				}
			}

			return Result;
		}

		/// <summary>
		/// Creates a new TCompressedBlob(false) for each blob or memo parameter, the instance
		/// counterpart of the class returned by GetParamObjectClass; other types throw the same
		/// SUnknownDataType exception.
		/// </summary>
		public override Devart.Dac.TSharedObject CreateParamObject(Devart.Dac.TDAParam Param)
		{
			Devart.Dac.TSharedObject Result;
			TFieldType vt;
			vt = Param.DataType;
			switch (vt)
			{
				case TFieldType.ftBlob:
				case TFieldType.ftMemo:
					Result = new Devart.Dac.TCompressedBlob(false);
					break;

				default:
				{
					throw new System.Exception(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SUnknownDataType"));
				}
			}

			return Result;
		}

		/// <summary>
		/// Passes everything to the base unchanged, so ODBC adds no handling of its own here.
		/// </summary>
		public override void SetObjectProps(object Obj, Borland.Vcl.TStrings Options, bool SetAllProps)
		{
			base.SetObjectProps(Obj, Options, SetAllProps);
		}

		/// <summary>
		/// Filled on the first call and cached in FConnectionOptions; later calls get the same list
		/// object, including any changes made to it. The provider name that labels the list comes
		/// from __nef0726f7190bd53527b35cfc(this), cast to ODBCProviderClass.
		/// </summary>
		public override TOptionsList GetConnectionOptions()
		{
			TOptionsList Result;
			if (FConnectionOptions == null)
			{
				FConnectionOptions = new TOptionsList(((object)Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as ODBCProviderClass).GetProviderName());
				// ConnectionTimeout defaults to 15 and DSNType to ntUnknown. Both list the
				// connection parameters class as well as the connection class as targets, while
				// UseUnicode and DetectFieldsOnPrepare target only the connection class.
				FConnectionOptions.Add(new TIntegerOption("ConnectionTimeout", 1002, new DelphiClassRef[]{Devart.ODBCDac.TODBCConnection.ODBCConnectionFactory.SharedInstance, Devart.ODBCDac.TODBCConnectionParameters.ODBCConnectionParametersClass.SharedInstance}, (object)((sbyte)(15))));
				FConnectionOptions.Add(new TEnumeratorOption("DSNType", 1004, new DelphiClassRef[]{Devart.ODBCDac.TODBCConnection.ODBCConnectionFactory.SharedInstance, Devart.ODBCDac.TODBCConnectionParameters.ODBCConnectionParametersClass.SharedInstance}, (object)(Devart.ODBCDac.TDSNType.ntUnknown), typeof(Devart.ODBCDac.TDSNType)));
				FConnectionOptions.Add(new TBooleanOption("UseUnicode", 1001, new DelphiClassRef[]{Devart.ODBCDac.TODBCConnection.ODBCConnectionFactory.SharedInstance}, (object)((Boolean)(false))));
				FConnectionOptions.Add(new TBooleanOption("DetectFieldsOnPrepare", 1005, new DelphiClassRef[]{Devart.ODBCDac.TODBCConnection.ODBCConnectionFactory.SharedInstance}, (object)((Boolean)(true))));
			}

			Result = FConnectionOptions;
			return Result;
		}

		public override TOptionsList GetSQLOptions()
		{
			TOptionsList Result;
			if (FSQLOptions == null)
			{
				// The command timeout defaults to 0 and targets only the ODBC command class.
				FSQLOptions = new TOptionsList(((object)Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as ODBCProviderClass).GetProviderName());
				FSQLOptions.Add(new TIntegerOption("CommandTimeout", 1003, new DelphiClassRef[]{Devart.ODBCDac.TODBCCommand.ODBCCommandFactory.SharedInstance}, (object)((sbyte)(0))));
			}

			Result = FSQLOptions;
			return Result;
		}

		public override TOptionsList GetDataSetOptions()
		{
			TOptionsList Result;
			if (FDataSetOptions == null)
			{
				// The ODBC defaults are ExtendedFieldsInfo off and FetchAll on, the reverse of the
				// DB2 provider; all three options target the ODBC record set class.
				FDataSetOptions = new TOptionsList(((object)Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as ODBCProviderClass).GetProviderName());
				FDataSetOptions.Add(new TIntegerOption("CommandTimeout", 1003, new DelphiClassRef[]{Devart.ODBCDac.TODBCRecordSet.ODBCRecordSetClass.SharedInstance}, (object)((sbyte)(0))));
				FDataSetOptions.Add(new TBooleanOption("ExtendedFieldsInfo", 51, new DelphiClassRef[]{Devart.ODBCDac.TODBCRecordSet.ODBCRecordSetClass.SharedInstance}, (object)((Boolean)(false))));
				FDataSetOptions.Add(new TBooleanOption("FetchAll", 22, new DelphiClassRef[]{Devart.ODBCDac.TODBCRecordSet.ODBCRecordSetClass.SharedInstance}, (object)((Boolean)(true))));
			}

			Result = FDataSetOptions;
			return Result;
		}

		//====================================================================
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public class ODBCProviderClass : TUniProvider.UniProviderClass
		{
			public static new ODBCProviderClass SharedInstance;

			/// <summary>
			/// FClassParent links this class object to the generic UniProviderClass.Instance, so
			/// the class-object chain follows the TODBCUniProvider : TUniProvider inheritance.
			/// </summary>
			public ODBCProviderClass() : base()
			{
				this.FInstanceTypeHandle = typeof(TODBCUniProvider).TypeHandle;
				this.FClassParent = TUniProvider.UniProviderClass.Instance;
			}

			/// <summary>
			/// SharedInstance exists before TODBCUniProvider's static constructor is forced, and
			/// that constructor initialises the ODBCUniProvider unit type; DB2ProviderClass reads
			/// this SharedInstance as its parent.
			/// </summary>
			static ODBCProviderClass()
			{
				SharedInstance = new TODBCUniProvider.ODBCProviderClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TODBCUniProvider).TypeHandle);
			}

			/// <summary>
			/// Labels the option lists built by TODBCUniProvider; DB2ProviderClass returns "DB2"
			/// instead.
			/// </summary>
			public override string GetProviderName()
			{
				string Result;
				Result = "ODBC";
				return Result;
			}

			/// <summary>
			/// Both CreateInstance overloads match the two constructors, and the owner is passed
			/// through to TUniProvider.
			/// </summary>
			public override object CreateInstance(System.ComponentModel.Component AOwner)
			{
				object Result;
				Result = new Devart.UniDac.ODBC.TODBCUniProvider(AOwner);
				return Result;
			}

			public override object CreateInstance()
			{
				object Result;
				Result = new Devart.UniDac.ODBC.TODBCUniProvider();
				return Result;
			}
		}
	}
}
