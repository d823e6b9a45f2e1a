/*
 * Plugs the ASE server into the universal provider layer on top of the ODBC provider. Capability
 * checks report database, port, in/out parameter and pooling support. Each Get...Class method
 * returns the ASE-specific metaclass singleton the framework uses to build parsers, connections,
 * commands, recordsets, loaders and other services. Three lazily built option lists declare the
 * ASE connection, SQL and dataset options with their numeric ids and defaults. The nested
 * UniProviderClass names the provider "ASE" and creates provider instances with or without an
 * owner.
 */
using System;

using System.ComponentModel;

using System.Runtime.CompilerServices;

using System.Runtime.InteropServices;


using Borland.Delphi;
using Borland.Delphi.Units;

using Borland.Vcl;
using Borland.Vcl.Units;

using FastString = System.String;


using Devart.ASEDac;

using Devart.Dac;

using Devart.ODBCDac;

using Devart.UniDac;

using Devart.UniDac.ODBC;

using Devart.ASEDac.Units;

using Devart.Dac.Units;

using Devart.UniDac.ASE.Units;

namespace Devart.UniDac.ASE
{
[TUnitName("Devart.UniDac.ASE.ASEUniProvider")]
public class TASEUniProvider : TODBCUniProvider
{

	/// <summary>
	/// Each capability flag here is a fixed true; IsServerSupported is not overridden, so it comes
	/// from the ODBC base.
	/// </summary>
	public override bool IsDatabaseSupported()
	{
		bool _result = default(bool);
		_result = true;
		return _result;
	}

	public override bool IsPortSupported()
	{
		bool _result = default(bool);
		_result = true;
		return _result;
	}

	public override bool IsInOutParamSupported()
	{
		bool _result = default(bool);
		_result = true;
		return _result;
	}

	/// <summary>
	/// Pooling is reported as supported, and the ASE pool manager and ASE connection parameter
	/// metaclasses are returned below.
	/// </summary>
	public override bool IsPoolingSupported()
	{
		bool _result = default(bool);
		_result = true;
		return _result;
	}

	public override TSQLParser.SqlParserClass GetParserClass()
	{
		TSQLParser.SqlParserClass _result = default(TSQLParser.SqlParserClass);
		// This returns the shared parser metaclass singleton, not a new parser.
		_result = TASEParser.ASEParserMeta.Instance;
		return _result;
	}

	public override TCRConnectionParameters.ConnectionParametersClass GetConnectionParametersClass()
	{
		TCRConnectionParameters.ConnectionParametersClass _result = default(TCRConnectionParameters.ConnectionParametersClass);
		// TASEConnectionParameters declares its own nested ConnectionParametersClass, so this
		// resolves to the ASE metaclass rather than the base one, and parameter objects built
		// through it carry database, port and timeout.
		_result = TASEConnectionParameters.ConnectionParametersClass.Instance2;
		return _result;
	}

	public override TCRConnectionPoolManager.ConnectionPoolManagerClass GetConnectionPoolingManagerClass()
	{
		TCRConnectionPoolManager.ConnectionPoolManagerClass _result = default(TCRConnectionPoolManager.ConnectionPoolManagerClass);
		_result = TASEConnectionPoolManager.ASEConnectionPoolManagerMeta.Instance;
		return _result;
	}

	public override TCRConnection.ConnectionClass GetConnectionClass()
	{
		TCRConnection.ConnectionClass _result = default(TCRConnection.ConnectionClass);
		_result = TASEConnection.ASEConnectionMeta.Instance;
		return _result;
	}

	/// <summary>
	/// The server enumerator is overridden here together with the transaction, script-processor and
	/// metadata classes, which the DBF provider leaves to the ODBC base.
	/// </summary>
	public override TCRServerEnumerator.ServerEnumeratorFactory GetServerEnumeratorClass()
	{
		TCRServerEnumerator.ServerEnumeratorFactory _result = default(TCRServerEnumerator.ServerEnumeratorFactory);
		_result = TASEServerEnumerator.ASEServerEnumeratorMeta.Instance;
		return _result;
	}

	public override TCRTransaction.TransactionClass GetTransactionClass()
	{
		TCRTransaction.TransactionClass _result = default(TCRTransaction.TransactionClass);
		_result = TASETransaction.ASETransactionMeta.Instance;
		return _result;
	}

	public override TCRCommand.CommandClass GetCommandClass()
	{
		TCRCommand.CommandClass _result = default(TCRCommand.CommandClass);
		_result = TASECommand.ASECommandMeta.Instance;
		return _result;
	}

	public override TCRRecordSet.RecordSetClass GetRecordSetClass()
	{
		TCRRecordSet.RecordSetClass _result = default(TCRRecordSet.RecordSetClass);
		_result = TASERecordSet.ASERecordSetMeta.Instance;
		return _result;
	}

	public override TDADataSetService.DataSetServiceFactory GetDataSetServiceClass()
	{
		TDADataSetService.DataSetServiceFactory _result = default(TDADataSetService.DataSetServiceFactory);
		_result = TCustomASEDataSetService.CustomASEDataSetServiceMeta.Instance;
		return _result;
	}

	public override TDAScriptProcessor.ScriptProcessorClass GetScriptProcessorClass()
	{
		TDAScriptProcessor.ScriptProcessorClass _result = default(TDAScriptProcessor.ScriptProcessorClass);
		_result = TASEScriptProcessor.ASEScriptProcessorMeta.Instance;
		return _result;
	}

	public override TCRLoader.CRLoaderClass GetLoaderClass()
	{
		TCRLoader.CRLoaderClass _result = default(TCRLoader.CRLoaderClass);
		_result = TASELoader.ASELoaderMeta.Instance;
		return _result;
	}

	public override TCRMetaData.MetaDataFactory GetMetaDataClass()
	{
		TCRMetaData.MetaDataFactory _result = default(TCRMetaData.MetaDataFactory);
		_result = TASEMetaData.ASEMetaDataMeta.Instance;
		return _result;
	}

	public override TConnectDialogService.ConnectDialogServiceClass GetConnectDialogServiceClass()
	{
		TConnectDialogService.ConnectDialogServiceClass _result = default(TConnectDialogService.ConnectDialogServiceClass);
		_result = TASEConnectDialogService.ASEConnectDialogServiceMeta.Instance;
		return _result;
	}

	public override TUniSqlFormatter.UniSqlFormatterClass GetSqlFormatterClass()
	{
		TUniSqlFormatter.UniSqlFormatterClass _result = default(TUniSqlFormatter.UniSqlFormatterClass);
		_result = TASEFormatter.ASEFormatterMeta.Instance;
		return _result;
	}

	public override TConverterManager.ConverterManagerClass GetConverterManagerClass()
	{
		TConverterManager.ConverterManagerClass _result = default(TConverterManager.ConverterManagerClass);
		_result = TASEConverterManager.ASEConverterManagerMeta.Instance;
		return _result;
	}

	public override TOptionsList GetConnectionOptions()
	{
		TOptionsList _result = default(TOptionsList);
		// The list is built on the first call and cached in FConnectionOptions, so later calls
		// return the same list and changes made to it persist.
		if (FConnectionOptions == null)
		{
			// The list is labelled with the provider name taken from this object's metaclass,
			// which is "ASE" for this type.
			FConnectionOptions = new TOptionsList((((UniProviderClass) Borland.Delphi.Units.System.ClassOf(this))).GetProviderName());
			// Each option gets a name, a numeric id, the class references it belongs to and a
			// default. Id 1002 is the same id TASEConnectionParameters.SetProp uses for
			// ConnectionTimeout, and it defaults to 15 here.
			FConnectionOptions.Add(new TIntegerOption("ConnectionTimeout", 1002, new DelphiClassRef[]{TASEConnection.ASEConnectionMeta.Instance}, VariantHelper.op_Implicit(15)));
			FConnectionOptions.Add(new TBooleanOption("UseUnicode", 1001, new DelphiClassRef[]{TASEConnection.ASEConnectionMeta.Instance}, VariantHelper.op_Implicit(false)));
			// Of the two boolean connection options, only AnsiNull defaults to true.
			FConnectionOptions.Add(new TBooleanOption("AnsiNull", 2001, new DelphiClassRef[]{TASEConnection.ASEConnectionMeta.Instance}, VariantHelper.op_Implicit(true)));
			FConnectionOptions.Add(new TStringOption("ApplicationName", 2002, new DelphiClassRef[]{TASEConnection.ASEConnectionMeta.Instance}, VariantHelper.op_Implicit("")));
			// This enumerated option defaults to smDirect, and the TASESelectMethod type is passed
			// in alongside it.
			FConnectionOptions.Add(new TEnumeratorOption("SelectMethod", 2003, new DelphiClassRef[]{TASEConnection.ASEConnectionMeta.Instance}, TASESelectMethod.smDirect, typeof(TASESelectMethod)));
		}
		_result = FConnectionOptions;
		return _result;
	}

	public override TOptionsList GetSQLOptions()
	{
		TOptionsList _result = default(TOptionsList);
		if (FSQLOptions == null)
		{
			FSQLOptions = new TOptionsList((((UniProviderClass) Borland.Delphi.Units.System.ClassOf(this))).GetProviderName());
			// CommandTimeout uses id 1003 with default 0 in both the SQL and dataset lists; here
			// it is tied to the ASE command class rather than the recordset class.
			FSQLOptions.Add(new TIntegerOption("CommandTimeout", 1003, new DelphiClassRef[]{TASECommand.ASECommandMeta.Instance}, VariantHelper.op_Implicit(0)));
		}
		_result = FSQLOptions;
		return _result;
	}

	public override TOptionsList GetDataSetOptions()
	{
		TOptionsList _result = default(TOptionsList);
		if (FDataSetOptions == null)
		{
			FDataSetOptions = new TOptionsList((((UniProviderClass) Borland.Delphi.Units.System.ClassOf(this))).GetProviderName());
			FDataSetOptions.Add(new TIntegerOption("CommandTimeout", 1003, new DelphiClassRef[]{TASERecordSet.ASERecordSetMeta.Instance}, VariantHelper.op_Implicit(0)));
			// ExtendedFieldsInfo defaults to true and FetchAll to false; the DBF provider uses the
			// same ids but defaults FetchAll to true.
			FDataSetOptions.Add(new TBooleanOption("ExtendedFieldsInfo", 51, new DelphiClassRef[]{TASERecordSet.ASERecordSetMeta.Instance}, VariantHelper.op_Implicit(true)));
			FDataSetOptions.Add(new TBooleanOption("FetchAll", 22, new DelphiClassRef[]{TASERecordSet.ASERecordSetMeta.Instance}, VariantHelper.op_Implicit(false)));
		}
		_result = FDataSetOptions;
		return _result;
	}

	static TASEUniProvider()
	{
		// Forces the ASEUniProvider unit's static initializer before this class is first used.
		RuntimeHelpers.RunClassConstructor(typeof(ASEUniProvider).TypeHandle);
	}

	public TASEUniProvider(Component AOwner):base(AOwner)
	{
	}

	public TASEUniProvider()
	{
	}
	#region Nested classes

	[ComVisible(false)][CLSCompliant(false)]new public class UniProviderClass: TODBCUniProvider.ODBCProviderClass
	{
		public UniProviderClass()
		{
			FInstanceTypeHandle = typeof(TASEUniProvider).TypeHandle;
			FClassParent = TODBCUniProvider.ODBCProviderClass.SharedInstance;
		}


		static UniProviderClass()
		{
			// Instance2 is set before TASEUniProvider's static initializer is forced.
			Instance2 = new UniProviderClass();
			RuntimeHelpers.RunClassConstructor(typeof(TASEUniProvider).TypeHandle);
		}

		/// <summary>
		/// The same name also labels every option list this provider builds.
		/// </summary>
		public override string GetProviderName()
		{
			string _result = default(string);
			_result = "ASE";
			return _result;
		}

		/// <summary>
		/// This overload takes an owner; the parameterless one below builds an unowned provider.
		/// </summary>
		public override object CreateInstance(Component AOwner)
		{
			object _result = default(object);
			_result = new TASEUniProvider(AOwner);
			return _result;
		}

		public override object CreateInstance()
		{
			object _result = default(object);
			_result = new TASEUniProvider();
			return _result;
		}

		public static UniProviderClass Instance2;
	}
	#endregion
}

}
