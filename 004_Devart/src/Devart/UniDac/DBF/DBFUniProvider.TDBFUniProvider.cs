/*
 * Plugs DBF files into the universal provider layer on top of the ODBC provider, as a provider
 * with a database setting but no server, port, in/out parameters or pooling. Its Get...Class
 * methods return DBF metaclasses for connections, commands, recordsets, the dataset service,
 * loader, connect dialog, formatter and converter manager. The parser, server enumerator,
 * transaction, script processor and metadata come from the ODBC base. Connection, SQL and dataset
 * option lists are built once on demand and cached. The nested DBFUniProviderClass names the
 * provider "DBF" and creates instances.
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


using Devart.DBFDac;

using Devart.Dac;

using Devart.ODBCDac;

using Devart.UniDac;

using Devart.UniDac.DBF.Units;

using Devart.Dac.Units;

using Devart.UniDac.ODBC;

namespace Devart.UniDac.DBF
{
[TUnitName("Devart.UniDac.DBF.DBFUniProvider")]
public class TDBFUniProvider : TODBCUniProvider
{

	/// <summary>
	/// Unlike ASE, server and port are switched off, so of server, database and port only database
	/// is reported as supported.
	/// </summary>
	public override bool IsServerSupported()
	{
		bool _result = default(bool);
		_result = false;
		return _result;
	}

	public override bool IsDatabaseSupported()
	{
		bool _result = default(bool);
		_result = true;
		return _result;
	}

	public override bool IsPortSupported()
	{
		bool _result = default(bool);
		_result = false;
		return _result;
	}

	public override bool IsInOutParamSupported()
	{
		bool _result = default(bool);
		_result = false;
		return _result;
	}

	/// <summary>
	/// Pooling is off, and the plain base connection-parameter and pool-manager metaclasses are
	/// returned below instead of DBF-specific ones.
	/// </summary>
	public override bool IsPoolingSupported()
	{
		bool _result = default(bool);
		_result = false;
		return _result;
	}

	public override TCRConnectionParameters.ConnectionParametersClass GetConnectionParametersClass()
	{
		TCRConnectionParameters.ConnectionParametersClass _result = default(TCRConnectionParameters.ConnectionParametersClass);
		// The base metaclass is returned, so parameter objects built through it hold only the base
		// fields.
		_result = TCRConnectionParameters.ConnectionParametersClass.Instance;
		return _result;
	}

	public override TCRConnectionPoolManager.ConnectionPoolManagerClass GetConnectionPoolingManagerClass()
	{
		TCRConnectionPoolManager.ConnectionPoolManagerClass _result = default(TCRConnectionPoolManager.ConnectionPoolManagerClass);
		_result = TCRConnectionPoolManager.ConnectionPoolManagerClass.Instance;
		return _result;
	}

	public override TCRConnection.ConnectionClass GetConnectionClass()
	{
		TCRConnection.ConnectionClass _result = default(TCRConnection.ConnectionClass);
		// Connection, command and recordset come from the DBF unit, and their metaclass singletons
		// are also the class references attached to the options below.
		_result = TDBFConnection.DBFConnectionMeta.Instance;
		return _result;
	}

	public override TCRCommand.CommandClass GetCommandClass()
	{
		TCRCommand.CommandClass _result = default(TCRCommand.CommandClass);
		_result = TDBFCommand.DBFCommandMeta.Instance;
		return _result;
	}

	public override TCRRecordSet.RecordSetClass GetRecordSetClass()
	{
		TCRRecordSet.RecordSetClass _result = default(TCRRecordSet.RecordSetClass);
		_result = TDBFRecordSet.DBFRecordSetMeta.Instance;
		return _result;
	}

	public override TDADataSetService.DataSetServiceFactory GetDataSetServiceClass()
	{
		TDADataSetService.DataSetServiceFactory _result = default(TDADataSetService.DataSetServiceFactory);
		_result = TCustomDBFDataSetService.CustomDBFDataSetServiceMeta.Instance;
		return _result;
	}

	public override TCRLoader.CRLoaderClass GetLoaderClass()
	{
		TCRLoader.CRLoaderClass _result = default(TCRLoader.CRLoaderClass);
		_result = TDBFLoader.DBFLoaderMeta.Instance;
		return _result;
	}

	public override TConnectDialogService.ConnectDialogServiceClass GetConnectDialogServiceClass()
	{
		TConnectDialogService.ConnectDialogServiceClass _result = default(TConnectDialogService.ConnectDialogServiceClass);
		_result = TDBFConnectDialogService.DBFConnectDialogServiceMeta.Instance;
		return _result;
	}

	public override TUniSqlFormatter.UniSqlFormatterClass GetSqlFormatterClass()
	{
		TUniSqlFormatter.UniSqlFormatterClass _result = default(TUniSqlFormatter.UniSqlFormatterClass);
		_result = TDBFFormatter.DBFFormatterMeta.Instance;
		return _result;
	}

	public override TConverterManager.ConverterManagerClass GetConverterManagerClass()
	{
		TConverterManager.ConverterManagerClass _result = default(TConverterManager.ConverterManagerClass);
		_result = TDBFConverterManager.DBFConverterManagerMeta.Instance;
		return _result;
	}

	public override TOptionsList GetConnectionOptions()
	{
		TOptionsList _result = default(TOptionsList);
		// The list is built on the first call and kept in FConnectionOptions; later calls hand
		// back the same list.
		if (FConnectionOptions == null)
		{
			// Casting ClassOf(this) to DBFUniProviderClass gives the metaclass whose
			// GetProviderName returns "DBF", which is used to label the list.
			FConnectionOptions = new TOptionsList((((DBFUniProviderClass) Borland.Delphi.Units.System.ClassOf(this))).GetProviderName());
			// Each option holds a name, a numeric id, class references and a default.
			// CollatingSequence takes id 2001, the same number ASE uses for AnsiNull, but each
			// provider object builds its own list.
			FConnectionOptions.Add(new TStringOption("CollatingSequence", 2001, new DelphiClassRef[]{TDBFConnection.DBFConnectionMeta.Instance}, VariantHelper.op_Implicit("")));
			// ConnectionTimeout keeps id 1002 and the default of 15, as in the ASE provider.
			FConnectionOptions.Add(new TIntegerOption("ConnectionTimeout", 1002, new DelphiClassRef[]{TDBFConnection.DBFConnectionMeta.Instance}, VariantHelper.op_Implicit(15)));
			FConnectionOptions.Add(new TBooleanOption("UseUnicode", 1001, new DelphiClassRef[]{TDBFConnection.DBFConnectionMeta.Instance}, VariantHelper.op_Implicit(false)));
		}
		_result = FConnectionOptions;
		return _result;
	}

	public override TOptionsList GetSQLOptions()
	{
		TOptionsList _result = default(TOptionsList);
		if (FSQLOptions == null)
		{
			FSQLOptions = new TOptionsList((((DBFUniProviderClass) Borland.Delphi.Units.System.ClassOf(this))).GetProviderName());
			// CommandTimeout has id 1003 with default 0 and is bound here to the DBF command
			// class; the dataset list repeats it for the recordset class.
			FSQLOptions.Add(new TIntegerOption("CommandTimeout", 1003, new DelphiClassRef[]{TDBFCommand.DBFCommandMeta.Instance}, VariantHelper.op_Implicit(0)));
		}
		_result = FSQLOptions;
		return _result;
	}

	public override TOptionsList GetDataSetOptions()
	{
		TOptionsList _result = default(TOptionsList);
		if (FDataSetOptions == null)
		{
			FDataSetOptions = new TOptionsList((((DBFUniProviderClass) Borland.Delphi.Units.System.ClassOf(this))).GetProviderName());
			FDataSetOptions.Add(new TIntegerOption("CommandTimeout", 1003, new DelphiClassRef[]{TDBFRecordSet.DBFRecordSetMeta.Instance}, VariantHelper.op_Implicit(0)));
			FDataSetOptions.Add(new TBooleanOption("ExtendedFieldsInfo", 51, new DelphiClassRef[]{TDBFRecordSet.DBFRecordSetMeta.Instance}, VariantHelper.op_Implicit(true)));
			// FetchAll defaults to true here, whereas the ASE provider defaults it to false.
			FDataSetOptions.Add(new TBooleanOption("FetchAll", 22, new DelphiClassRef[]{TDBFRecordSet.DBFRecordSetMeta.Instance}, VariantHelper.op_Implicit(true)));
		}
		_result = FDataSetOptions;
		return _result;
	}

	static TDBFUniProvider()
	{
		// Forces the DBFUniProvider unit's static initializer before this class is first used.
		RuntimeHelpers.RunClassConstructor(typeof(DBFUniProvider).TypeHandle);
	}

	public TDBFUniProvider(Component AOwner):base(AOwner)
	{
	}

	public TDBFUniProvider()
	{
	}
	#region Nested classes

	[ComVisible(false)][CLSCompliant(false)]public class DBFUniProviderClass: TODBCUniProvider.ODBCProviderClass
	{
		public DBFUniProviderClass()
		{
			FInstanceTypeHandle = typeof(TDBFUniProvider).TypeHandle;
			FClassParent = TODBCUniProvider.ODBCProviderClass.SharedInstance;
		}


		static DBFUniProviderClass()
		{
			// Instance2 is assigned before TDBFUniProvider's static initializer is forced.
			Instance2 = new DBFUniProviderClass();
			RuntimeHelpers.RunClassConstructor(typeof(TDBFUniProvider).TypeHandle);
		}

		/// <summary>
		/// The same name also labels every option list this provider builds.
		/// </summary>
		public override string GetProviderName()
		{
			string _result = default(string);
			_result = "DBF";
			return _result;
		}

		/// <summary>
		/// There are two factories: this one passes the owner to the base constructor, and the one
		/// below builds an unowned provider.
		/// </summary>
		public override object CreateInstance(Component AOwner)
		{
			object _result = default(object);
			_result = new TDBFUniProvider(AOwner);
			return _result;
		}

		public override object CreateInstance()
		{
			object _result = default(object);
			_result = new TDBFUniProvider();
			return _result;
		}

		public static DBFUniProviderClass Instance2;
	}
	#endregion
}

}
