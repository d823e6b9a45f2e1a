/*
 * Registers DB2 as a UniDAC provider built on the ODBC provider, swapping in DB2 class objects for
 * connection, parameters, pooling, transactions, commands, record sets, data set service, scripts,
 * loading, SQL formatting and conversion. Members not overridden here, such as the parser,
 * metadata, dump processor, field type map and connect dialog, still come from TODBCUniProvider.
 * The three option lists are built lazily on first request and cached in fields; the connection
 * option ids 1002, 2001 and 2002 match the ids handled by TDB2ConnectionParameters.SetProp. The
 * nested DB2ProviderClass names the provider "DB2" and creates instances.
 */
using System;
using Borland.Vcl;
using Borland.Delphi;

namespace Devart.UniDac.DB2
{
	//====================================================================
	[TUnitName("Devart.UniDac.DB2.DB2UniProvider")]
	public class TDB2UniProvider : Devart.UniDac.ODBC.TODBCUniProvider
	{
		public TDB2UniProvider(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
		public TDB2UniProvider() : base()
		{
		}
		
		static TDB2UniProvider()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.DB2.Units.DB2UniProvider).TypeHandle);
		}

		/// <summary>
		/// Overrides the ODBC answer of false, so DB2 reports database support; IsPortSupported
		/// does the same for the port.
		/// </summary>
		public override bool IsDatabaseSupported()
		{
			bool Result = true;
			return Result;
		}

		public override bool IsPortSupported()
		{
			bool Result = true;
			return Result;
		}

		/// <summary>
		/// Each Get...Class override returns a shared DB2 class object in place of the ODBC one the
		/// base returns; callers receive a factory, not a new instance.
		/// </summary>
		public override Devart.Dac.TCRConnectionParameters.ConnectionParametersClass GetConnectionParametersClass()
		{
			Devart.Dac.TCRConnectionParameters.ConnectionParametersClass Result;
			Result = Devart.DB2Dac.TDB2ConnectionParameters.DB2ConnectionParametersClass.SharedInstance;
			return Result;
		}

		public override Devart.Dac.TCRConnectionPoolManager.ConnectionPoolManagerClass GetConnectionPoolingManagerClass()
		{
			Devart.Dac.TCRConnectionPoolManager.ConnectionPoolManagerClass Result;
			Result = Devart.DB2Dac.TDB2ConnectionPoolManager.DB2ConnectionPoolManagerFactory.Instance;
			return Result;
		}

		public override Devart.Dac.TCRConnection.ConnectionClass GetConnectionClass()
		{
			Devart.Dac.TCRConnection.ConnectionClass Result;
			Result = Devart.DB2Dac.TDB2Connection.DB2ConnectionFactory.Instance;
			return Result;
		}

		public override Devart.Dac.TCRServerEnumerator.ServerEnumeratorFactory GetServerEnumeratorClass()
		{
			Devart.Dac.TCRServerEnumerator.ServerEnumeratorFactory Result;
			Result = Devart.DB2Dac.TDB2ServerEnumerator.DB2ServerEnumeratorFactory.Instance;
			return Result;
		}

		public override Devart.Dac.TCRTransaction.TransactionClass GetTransactionClass()
		{
			Devart.Dac.TCRTransaction.TransactionClass Result;
			Result = Devart.DB2Dac.TDB2Transaction.DB2TransactionFactory.Instance;
			return Result;
		}

		public override Devart.Dac.TCRCommand.CommandClass GetCommandClass()
		{
			Devart.Dac.TCRCommand.CommandClass Result;
			Result = Devart.DB2Dac.TDB2Command.DB2CommandFactory.Instance;
			return Result;
		}

		public override Devart.Dac.TCRRecordSet.RecordSetClass GetRecordSetClass()
		{
			Devart.Dac.TCRRecordSet.RecordSetClass Result;
			Result = Devart.DB2Dac.TDB2RecordSet.DB2RecordSetFactory.Instance;
			return Result;
		}

		public override Devart.Dac.TDADataSetService.DataSetServiceFactory GetDataSetServiceClass()
		{
			Devart.Dac.TDADataSetService.DataSetServiceFactory Result;
			Result = Devart.DB2Dac.TCustomDB2DataSetService.DB2DataSetServiceFactory.Instance;
			return Result;
		}

		public override Devart.Dac.TDAScriptProcessor.ScriptProcessorClass GetScriptProcessorClass()
		{
			Devart.Dac.TDAScriptProcessor.ScriptProcessorClass Result;
			Result = Devart.DB2Dac.TDB2ScriptProcessor.DB2ScriptProcessorFactory.Instance;
			return Result;
		}

		public override Devart.Dac.TCRLoader.CRLoaderClass GetLoaderClass()
		{
			Devart.Dac.TCRLoader.CRLoaderClass Result;
			Result = Devart.DB2Dac.TDB2Loader.DB2LoaderMeta.Instance;
			return Result;
		}

		public override TUniSqlFormatter.UniSqlFormatterClass GetSqlFormatterClass()
		{
			TUniSqlFormatter.UniSqlFormatterClass Result;
			Result = Devart.UniDac.DB2.TDB2Formatter.DB2FormatterMeta.Instance;
			return Result;
		}

		public override Devart.Dac.TConverterManager.ConverterManagerClass GetConverterManagerClass()
		{
			Devart.Dac.TConverterManager.ConverterManagerClass Result;
			Result = Devart.DB2Dac.TDB2ConverterManager.DB2ConverterManagerFactory.Instance;
			return Result;
		}

		/// <summary>
		/// Built once per provider instance: the first call fills FConnectionOptions, and later
		/// calls return the same list, so changes to it persist. The list is labelled with the
		/// provider name read through __nef0726f7190bd53527b35cfc(this) cast with as to
		/// DB2ProviderClass; if that cast yields null, the GetProviderName call throws.
		/// </summary>
		public override TOptionsList GetConnectionOptions()
		{
			TOptionsList Result;
			if (FConnectionOptions == null)
			{
				FConnectionOptions = new TOptionsList(((object)Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as DB2ProviderClass).GetProviderName());
				// Each option carries a name, a numeric id, the class objects it targets and a
				// default; ConnectionTimeout defaults to 15 and lists both the connection class
				// and the connection parameters class as targets.
				FConnectionOptions.Add(new TIntegerOption("ConnectionTimeout", 1002, new DelphiClassRef[]{Devart.DB2Dac.TDB2Connection.DB2ConnectionFactory.Instance, Devart.DB2Dac.TDB2ConnectionParameters.DB2ConnectionParametersClass.SharedInstance}, (object)((sbyte)(15))));
				FConnectionOptions.Add(new TStringOption("FunctionPath", 2002, new DelphiClassRef[]{Devart.DB2Dac.TDB2Connection.DB2ConnectionFactory.Instance, Devart.DB2Dac.TDB2ConnectionParameters.DB2ConnectionParametersClass.SharedInstance}, (object)((string)(""))));
				FConnectionOptions.Add(new TStringOption("Schema", 2001, new DelphiClassRef[]{Devart.DB2Dac.TDB2Connection.DB2ConnectionFactory.Instance, Devart.DB2Dac.TDB2ConnectionParameters.DB2ConnectionParametersClass.SharedInstance}, (object)((string)(""))));
				// UseUnicode lists only the connection class as a target, and
				// TDB2ConnectionParameters.SetProp has no case of its own for id 1001.
				FConnectionOptions.Add(new TBooleanOption("UseUnicode", 1001, new DelphiClassRef[]{Devart.DB2Dac.TDB2Connection.DB2ConnectionFactory.Instance}, (object)((Boolean)(false))));
			}

			Result = FConnectionOptions;
			return Result;
		}

		public override TOptionsList GetSQLOptions()
		{
			TOptionsList Result;
			if (FSQLOptions == null)
			{
				FSQLOptions = new TOptionsList(((object)Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as DB2ProviderClass).GetProviderName());
				// CommandTimeout defaults to 0 and targets only the DB2 command class; the data
				// set list registers the same id 1003 against the record set class.
				FSQLOptions.Add(new TIntegerOption("CommandTimeout", 1003, new DelphiClassRef[]{Devart.DB2Dac.TDB2Command.DB2CommandFactory.Instance}, (object)((sbyte)(0))));
			}

			Result = FSQLOptions;
			return Result;
		}

		public override TOptionsList GetDataSetOptions()
		{
			TOptionsList Result;
			if (FDataSetOptions == null)
			{
				// Unlike the ODBC defaults, DB2 turns ExtendedFieldsInfo on and FetchAll off, and
				// adds KeySequence and SequenceMode, which target the data set service rather than
				// the record set.
				FDataSetOptions = new TOptionsList(((object)Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as DB2ProviderClass).GetProviderName());
				FDataSetOptions.Add(new TIntegerOption("CommandTimeout", 1003, new DelphiClassRef[]{Devart.DB2Dac.TDB2RecordSet.DB2RecordSetFactory.Instance}, (object)((sbyte)(0))));
				FDataSetOptions.Add(new TBooleanOption("ExtendedFieldsInfo", 51, new DelphiClassRef[]{Devart.DB2Dac.TDB2RecordSet.DB2RecordSetFactory.Instance}, (object)((Boolean)(true))));
				FDataSetOptions.Add(new TStringOption("KeySequence", 101, new DelphiClassRef[]{Devart.DB2Dac.TCustomDB2DataSetService.DB2DataSetServiceFactory.Instance}, (object)((string)(""))));
				FDataSetOptions.Add(new TBooleanOption("FetchAll", 22, new DelphiClassRef[]{Devart.DB2Dac.TDB2RecordSet.DB2RecordSetFactory.Instance}, (object)((Boolean)(false))));
				// SequenceMode defaults to smPost and, as an enumerator option, also receives
				// typeof(TDB2SequenceMode).
				FDataSetOptions.Add(new TEnumeratorOption("SequenceMode", 102, new DelphiClassRef[]{Devart.DB2Dac.TCustomDB2DataSetService.DB2DataSetServiceFactory.Instance}, (object)(Devart.DB2Dac.TDB2SequenceMode.smPost), typeof(Devart.DB2Dac.TDB2SequenceMode)));
			}

			Result = FDataSetOptions;
			return Result;
		}

		//====================================================================
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public class DB2ProviderClass : Devart.UniDac.ODBC.TODBCUniProvider.ODBCProviderClass
		{
			public static new DB2ProviderClass SharedInstance;

			/// <summary>
			/// FClassParent points at the ODBC provider class object, so the class-object chain
			/// follows the TDB2UniProvider : TODBCUniProvider inheritance.
			/// </summary>
			public DB2ProviderClass() : base()
			{
				this.FInstanceTypeHandle = typeof(TDB2UniProvider).TypeHandle;
				this.FClassParent = Devart.UniDac.ODBC.TODBCUniProvider.ODBCProviderClass.SharedInstance;
			}

			/// <summary>
			/// SharedInstance is assigned before TDB2UniProvider's static constructor is forced,
			/// and that constructor in turn initialises the DB2UniProvider unit type.
			/// </summary>
			static DB2ProviderClass()
			{
				SharedInstance = new TDB2UniProvider.DB2ProviderClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDB2UniProvider).TypeHandle);
			}

			public override string GetProviderName()
			{
				string Result;
				Result = "DB2";
				return Result;
			}

			/// <summary>
			/// The owner-taking and parameterless overloads match the two TDB2UniProvider
			/// constructors.
			/// </summary>
			public override object CreateInstance(System.ComponentModel.Component AOwner)
			{
				object Result;
				Result = new Devart.UniDac.DB2.TDB2UniProvider(AOwner);
				return Result;
			}

			public override object CreateInstance()
			{
				object Result;
				Result = new Devart.UniDac.DB2.TDB2UniProvider();
				return Result;
			}
		}
	}
}
