/*
 * Supplies the ODBC and DB2 providers for the UniDAC provider model, along with DB2 connection
 * parameters, ASE SQL quoting, and ASE and DB2 type-mapping rules. Each provider answers a fixed
 * set of Get...Class queries with class references (the nested __Type singletons) rather than
 * instances. TDB2UniProvider derives from TODBCUniProvider, replaces most of those references with
 * DB2 ones and inherits the rest. Option lists are built on first request and cached in fields of
 * the provider instance. The DB2 ConnectionTimeout, Schema and FunctionPath option ids (1002,
 * 2001, 2002) are the same numbers TDB2ConnectionParameters.SetProp switches on, and every class
 * forces its unit's static initialization to run from its static constructor.
 */
namespace Devart.UniDac.ODBC
{
	using System;
	using Borland.Delphi;
	using Borland.Vcl;
	using Devart.Dac;
	using Devart.ODBCDac;
	using Devart.UniDac;
	
	[Borland.Delphi.TUnitNameAttribute("Devart.UniDac.ODBC.ODBCUniProvider")]
	public partial class TODBCUniProvider : TUniProvider
	{
		
		// Public Routines
		
		public override bool IsDatabaseSupported()
		{
			// The generic ODBC provider reports no separate database or port setting, while
			// TDB2UniProvider overrides both to report true.
			bool Result = false;
			return Result;
		}
		
		public override bool IsPortSupported()
		{
			bool Result = false;
			return Result;
		}
		
		public override bool IsInOutParamSupported()
		{
			// This stays true for DB2 as well, because TDB2UniProvider does not override it.
			bool Result = true;
			return Result;
		}
		
		/// <summary>
		/// The result is a class reference, not an instance: __ClassType is the single __Type
		/// object created in that class's static constructor. DB2 inherits this parser class, and
		/// also the dump processor, metadata, connect dialog and field type map classes below.
		/// </summary>
		public override TSQLParser.__Type GetParserClass()
		{
			TSQLParser.__Type Result = TODBCParser.__Type.__ClassType;
			return Result;
		}
		
		public override TCRConnectionParameters.__Type GetConnectionParametersClass()
		{
			TCRConnectionParameters.__Type Result = TODBCConnectionParameters.__Type.__ClassType;
			return Result;
		}
		
		public override TCRConnectionPoolManager.__Type GetConnectionPoolingManagerClass()
		{
			TCRConnectionPoolManager.__Type Result = TODBCConnectionPoolManager.__Type.__ClassType;
			return Result;
		}
		
		public override TCRConnection.__Type GetConnectionClass()
		{
			TCRConnection.__Type Result = TODBCConnection.__Type.__ClassType;
			return Result;
		}
		
		public override TCRServerEnumerator.__Type GetServerEnumeratorClass()
		{
			TCRServerEnumerator.__Type Result = TODBCServerEnumerator.__Type.__ClassType;
			return Result;
		}
		
		public override TCRTransaction.__Type GetTransactionClass()
		{
			TCRTransaction.__Type Result = TODBCTransaction.__Type.__ClassType;
			return Result;
		}
		
		public override TCRCommand.__Type GetCommandClass()
		{
			TCRCommand.__Type Result = TODBCCommand.__Type.__ClassType;
			return Result;
		}
		
		public override TCRRecordSet.__Type GetRecordSetClass()
		{
			TCRRecordSet.__Type Result = TODBCRecordSet.__Type.__ClassType;
			return Result;
		}
		
		public override TDADataSetService.__Type GetDataSetServiceClass()
		{
			TDADataSetService.__Type Result = TCustomODBCDataSetService.__Type.__ClassType;
			return Result;
		}
		
		public override TDAScriptProcessor.__Type GetScriptProcessorClass()
		{
			TDAScriptProcessor.__Type Result = TODBCScriptProcessor.__Type.__ClassType;
			return Result;
		}
		
		public override TCRLoader.__Type GetLoaderClass()
		{
			TCRLoader.__Type Result = TODBCLoader.__Type.__ClassType;
			return Result;
		}
		
		public override TDADumpProcessor.__Type GetDumpProcessorClass()
		{
			TDADumpProcessor.__Type Result = TCustomODBCDumpProcessor.__Type.__ClassType;
			return Result;
		}
		
		public override TCRMetaData.__Type GetMetaDataClass()
		{
			TCRMetaData.__Type Result = TODBCMetaData.__Type.__ClassType;
			return Result;
		}
		
		public override TConnectDialogService.__Type GetConnectDialogServiceClass()
		{
			TConnectDialogService.__Type Result = TODBCConnectDialogService.__Type.__ClassType;
			return Result;
		}
		
		public override TDAFieldTypeMap.__Type GetFieldTypeMapClass()
		{
			TDAFieldTypeMap.__Type Result = TCustomODBCFieldTypeMap.__Type.__ClassType;
			return Result;
		}
		
		public override TUniSqlFormatter.__Type GetSqlFormatterClass()
		{
			TUniSqlFormatter.__Type Result = TODBCFormatter.__Type.__ClassType;
			return Result;
		}
		
		public override TConverterManager.__Type GetConverterManagerClass()
		{
			TConverterManager.__Type Result = TODBCConverterManager.__Type.__ClassType;
			return Result;
		}
		
		public override void SetObjectProps(object Obj, Borland.Vcl.TStrings Options, bool SetAllProps)
		{
			// This passes straight through to the base provider and applies no ODBC-specific
			// properties itself.
			base.SetObjectProps(Obj, Options, SetAllProps);
		}
		
		public override TOptionsList GetConnectionOptions()
		{
			TOptionsList Result;
			// The list is built once on the first call and cached in FConnectionOptions, so later
			// calls return the same list object. TDB2UniProvider overrides this method and fills
			// the same field with its own list instead.
			if (FConnectionOptions == null)
			{
				// The list name is read through the object's runtime class reference, so
				// GetProviderName dispatches virtually and follows a subclass's name rather than
				// being fixed to "ODBC".
				FConnectionOptions = new TOptionsList((Borland.Delphi.Units.System.GetMetaFromObject(this) as TODBCUniProvider.__Type).GetProviderName());
				// The first four arguments give the option name, its numeric id, the classes it
				// applies to and its default. ConnectionTimeout defaults to 15 and targets both
				// the connection class and the connection-parameters class.
				FConnectionOptions.Add(new TIntegerOption("ConnectionTimeout", 1002, new Borland.Delphi.TClass[] {TODBCConnection.__Type.__ClassType, TODBCConnectionParameters.__Type.__ClassType}, 15, true, null));
				FConnectionOptions.Add(new TIntegerOption("DefaultStrParamSize", 1006, new Borland.Delphi.TClass[] {TODBCConnection.__Type.__ClassType}, 4000, false, null));
				FConnectionOptions.Add(new TBooleanOption("DetectFieldsOnPrepare", 1005, new Borland.Delphi.TClass[] {TODBCConnection.__Type.__ClassType}, true, false, null));
				// As an enumerator option, DSNType passes typeof(TDSNType) together with its
				// default, ntAuto.
				FConnectionOptions.Add(new TEnumeratorOption("DSNType", 1004, new Borland.Delphi.TClass[] {TODBCConnection.__Type.__ClassType, TODBCConnectionParameters.__Type.__ClassType}, TDSNType.ntAuto, typeof( TDSNType ), false));
				FConnectionOptions.Add(new TBooleanOption("UseUnicode", 1001, new Borland.Delphi.TClass[] {TODBCConnection.__Type.__ClassType}, false, true, null));
				FConnectionOptions.Add(new TBooleanOption("VarBytesAsBlob", 1007, new Borland.Delphi.TClass[] {TODBCConnection.__Type.__ClassType}, true, false, null));
			}
			Result = FConnectionOptions;
			return Result;
		}
		
		public override TOptionsList GetSQLOptions()
		{
			TOptionsList Result;
			// This uses the same build-once caching as the connection options. The SQL list holds
			// only CommandTimeout, bound to the command class with a default of 0.
			if (FSQLOptions == null)
			{
				FSQLOptions = new TOptionsList((Borland.Delphi.Units.System.GetMetaFromObject(this) as TODBCUniProvider.__Type).GetProviderName());
				FSQLOptions.Add(new TIntegerOption("CommandTimeout", 1003, new Borland.Delphi.TClass[] {TODBCCommand.__Type.__ClassType}, 0, false, null));
			}
			Result = FSQLOptions;
			return Result;
		}
		
		public override TOptionsList GetDataSetOptions()
		{
			TOptionsList Result;
			// CommandTimeout reuses id 1003 here but targets the record set class, so the same
			// option name appears in the SQL and data set lists for different objects. FetchAll
			// defaults to true for ODBC, whereas DB2 sets it to false.
			if (FDataSetOptions == null)
			{
				FDataSetOptions = new TOptionsList((Borland.Delphi.Units.System.GetMetaFromObject(this) as TODBCUniProvider.__Type).GetProviderName());
				FDataSetOptions.Add(new TIntegerOption("CommandTimeout", 1003, new Borland.Delphi.TClass[] {TODBCRecordSet.__Type.__ClassType}, 0, false, null));
				FDataSetOptions.Add(new TBooleanOption("ExtendedFieldsInfo", 51, new Borland.Delphi.TClass[] {TODBCRecordSet.__Type.__ClassType}, false, false, null));
				FDataSetOptions.Add(new TBooleanOption("FetchAll", 22, new Borland.Delphi.TClass[] {TODBCRecordSet.__Type.__ClassType}, true, false, null));
			}
			Result = FDataSetOptions;
			return Result;
		}
		
		// Constructor
		public TODBCUniProvider(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
		
		public TODBCUniProvider()
		{
		}
		
		static TODBCUniProvider()
		{
			// Forces the ODBCUniProvider unit class to run its static initialization before any
			// member of this class is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.ODBC.Units.ODBCUniProvider).TypeHandle);
		}
		
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class __Type : TUniProvider.__Type
		{
			
			/// <summary>
			/// Each __Type links the .NET type it describes to its parent's class reference.
			/// Reading the parent's __ClassType runs the parent __Type static constructor first if
			/// it has not run yet, so a parent is set up before its child.
			/// </summary>
			public __Type()
			{
				FInstanceTypeHandle = typeof(Devart.UniDac.ODBC.TODBCUniProvider).TypeHandle;
				FClassParent = Devart.UniDac.TUniProvider.__Type.__ClassType;
			}
			
			static __Type()
			{
				// __ClassType is assigned before the instance class's static constructor runs, so
				// any code triggered from there already sees a non-null class reference.
				__ClassType = new Devart.UniDac.ODBC.TODBCUniProvider.__Type();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.ODBC.TODBCUniProvider).TypeHandle);
			}
			
			public override string GetProviderName()
			{
				// This string names the option lists that TODBCUniProvider builds.
				string Result = "ODBC";
				return Result;
			}
			
			public override object Create(System.ComponentModel.Component AOwner)
			{
				// These factory overloads let code that holds only the class reference create a
				// provider, with or without an owning component.
				object Result = new Devart.UniDac.ODBC.TODBCUniProvider(AOwner);
				return Result;
			}
			
			public override object Create()
			{
				object Result = new Devart.UniDac.ODBC.TODBCUniProvider();
				return Result;
			}
		}
	}
}
namespace Devart.DB2Dac
{
	using System;
	using Borland.Delphi;
	using Borland.Vcl;
	using Devart.Dac;
	
	[Borland.Delphi.TUnitNameAttribute("Devart.DB2Dac.DB2DataTypeMapUni")]
	public partial class TDB2MapRules : Devart.Dac.TCRMapRules
	{
		
		static TDB2MapRules()
		{
			// Runs the static initialization of the DB2DataTypeMapUni unit, which holds
			// DB2ConverterManager.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.DB2Dac.Units.DB2DataTypeMapUni).TypeHandle);
		}
		
		public TDB2MapRules()
		{
		}
		
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class __Type : TCRMapRules.__Type
		{
			
			public __Type()
			{
				FInstanceTypeHandle = typeof(Devart.DB2Dac.TDB2MapRules).TypeHandle;
				FClassParent = Devart.Dac.TCRMapRules.__Type.__ClassType;
			}
			
			static __Type()
			{
				__ClassType = new Devart.DB2Dac.TDB2MapRules.__Type();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.DB2Dac.TDB2MapRules).TypeHandle);
			}
			
			public override TConverterManager GetConverterManager()
			{
				// Returns whatever the unit's static DB2ConverterManager currently holds; no new
				// manager is created here.
				TConverterManager Result = Devart.DB2Dac.Units.DB2DataTypeMapUni.DB2ConverterManager;
				return Result;
			}
			
			public override object Create()
			{
				object Result = new Devart.DB2Dac.TDB2MapRules();
				return Result;
			}
		}
	}
}
namespace Devart.DB2Dac
{
	using System;
	using Borland.Delphi;
	using Borland.Vcl;
	using Devart.Dac;
	
	[Borland.Delphi.TUnitNameAttribute("Devart.DB2Dac.DB2ConnectionPoolUni")]
	public partial class TDB2ConnectionParameters : Devart.Dac.TCRConnectionParameters
	{
		
		// Protected Routines
		
		protected internal override void AssignTo(System.MarshalByRefObject Dest)
		{
			// Base fields are copied first. The DB2-only fields are copied only when Dest is
			// itself a TDB2ConnectionParameters, so assigning to another parameter class copies
			// just the shared part.
			base.AssignTo(Dest);
			if (Dest is TDB2ConnectionParameters)
			{
				((TDB2ConnectionParameters)Dest).Database = Database;
				((TDB2ConnectionParameters)Dest).Port = Port;
				((TDB2ConnectionParameters)Dest).Schema = Schema;
				((TDB2ConnectionParameters)Dest).FunctionPath = FunctionPath;
				((TDB2ConnectionParameters)Dest).ConnectionTimeout = ConnectionTimeout;
			}
		}
		
		// Public Routines
		
		public override bool Equals(Devart.Dac.TCRConnectionParameters Obj)
		{
			TDB2ConnectionParameters Params;
			// The method starts from the base comparison. If that fails, or Obj is some other
			// parameter class, the base result is returned unchanged.
			bool Result = base.Equals(Obj);
			if (Result && (Obj is TDB2ConnectionParameters))
			{
				Params = (TDB2ConnectionParameters)Obj;
				// The three strings must match under WStrCmp and the two numbers by equality. For
				// example, two otherwise equal sets with Port 50000 and 50001 give false.
				Result = ((Borland.Delphi.Units.System.WStrCmp(Database, Params.Database) == 0) && (Port == Params.Port) && (Borland.Delphi.Units.System.WStrCmp(Schema, Params.Schema) == 0) && (Borland.Delphi.Units.System.WStrCmp(FunctionPath, Params.FunctionPath) == 0) && (ConnectionTimeout == Params.ConnectionTimeout) ? 1 : 0) != 0;
			}
			return Result;
		}
		
		public override bool SetProp(int Prop, [System.Runtime.InteropServices.In] [Borland.Vcl.Variant] object Value)
		{
			bool Result = true;
			// Returns true for the five ids handled here. Any other id goes to the base class and
			// its result is returned, so an unknown id can still report false. Ids 1002, 2001 and
			// 2002 match the options registered by TDB2UniProvider.GetConnectionOptions.
			switch (Prop)
			{
				case 38:
				{
					// VariantHelper.op_Implicit converts the variant to the type of the property
					// being assigned.
					Database = VariantHelper.op_Implicit(Value);
				}
				break;
				case 39:
				{
					Port = VariantHelper.op_Implicit(Value);
				}
				break;
				case 1002:
				{
					ConnectionTimeout = VariantHelper.op_Implicit(Value);
				}
				break;
				case 2001:
				{
					Schema = VariantHelper.op_Implicit(Value);
				}
				break;
				case 2002:
				{
					FunctionPath = VariantHelper.op_Implicit(Value);
				}
				break;
				default :
				{
					Result = base.SetProp(Prop, Value);
				}
				break;
			}
			return Result;
		}
		
		static TDB2ConnectionParameters()
		{
			// Runs the DB2ConnectionPoolUni unit's static initialization before this class is
			// used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.DB2Dac.Units.DB2ConnectionPoolUni).TypeHandle);
		}
		
		public TDB2ConnectionParameters()
		{
		}
		
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class __Type : TCRConnectionParameters.__Type
		{
			
			public __Type()
			{
				FInstanceTypeHandle = typeof(Devart.DB2Dac.TDB2ConnectionParameters).TypeHandle;
				FClassParent = Devart.Dac.TCRConnectionParameters.__Type.__ClassType;
			}
			
			static __Type()
			{
				__ClassType = new Devart.DB2Dac.TDB2ConnectionParameters.__Type();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.DB2Dac.TDB2ConnectionParameters).TypeHandle);
			}
			
			public override object Create()
			{
				object Result = new Devart.DB2Dac.TDB2ConnectionParameters();
				return Result;
			}
		}
	}
}
namespace Devart.UniDac.DB2
{
	using System;
	using Borland.Delphi;
	using Borland.Vcl;
	using Devart.Dac;
	using Devart.DB2Dac;
	using Devart.UniDac;
	using Devart.UniDac.ODBC;
	
	[Borland.Delphi.TUnitNameAttribute("Devart.UniDac.DB2.DB2UniProvider")]
	public partial class TDB2UniProvider : TODBCUniProvider
	{
		
		// Public Routines
		
		public override bool IsDatabaseSupported()
		{
			// Unlike the ODBC base, DB2 accepts a database name and a port, which
			// TDB2ConnectionParameters stores in Database and Port.
			bool Result = true;
			return Result;
		}
		
		public override bool IsPortSupported()
		{
			bool Result = true;
			return Result;
		}
		
		public override TCRConnectionParameters.__Type GetConnectionParametersClass()
		{
			// Each override below swaps an ODBC class reference for its DB2 counterpart. The
			// methods not overridden here (parser, dump processor, metadata, connect dialog, field
			// type map and in/out parameter support) keep the ODBC answers.
			TCRConnectionParameters.__Type Result = TDB2ConnectionParameters.__Type.__ClassType;
			return Result;
		}
		
		public override TCRConnectionPoolManager.__Type GetConnectionPoolingManagerClass()
		{
			TCRConnectionPoolManager.__Type Result = TDB2ConnectionPoolManager.__Type.__ClassType;
			return Result;
		}
		
		public override TCRConnection.__Type GetConnectionClass()
		{
			TCRConnection.__Type Result = TDB2Connection.__Type.__ClassType;
			return Result;
		}
		
		public override TCRServerEnumerator.__Type GetServerEnumeratorClass()
		{
			TCRServerEnumerator.__Type Result = TDB2ServerEnumerator.__Type.__ClassType;
			return Result;
		}
		
		public override TCRTransaction.__Type GetTransactionClass()
		{
			TCRTransaction.__Type Result = TDB2Transaction.__Type.__ClassType;
			return Result;
		}
		
		public override TCRCommand.__Type GetCommandClass()
		{
			TCRCommand.__Type Result = TDB2Command.__Type.__ClassType;
			return Result;
		}
		
		public override TCRRecordSet.__Type GetRecordSetClass()
		{
			TCRRecordSet.__Type Result = TDB2RecordSet.__Type.__ClassType;
			return Result;
		}
		
		public override TDADataSetService.__Type GetDataSetServiceClass()
		{
			TDADataSetService.__Type Result = TCustomDB2DataSetService.__Type.__ClassType;
			return Result;
		}
		
		public override TDAScriptProcessor.__Type GetScriptProcessorClass()
		{
			TDAScriptProcessor.__Type Result = TDB2ScriptProcessor.__Type.__ClassType;
			return Result;
		}
		
		public override TCRLoader.__Type GetLoaderClass()
		{
			TCRLoader.__Type Result = TDB2Loader.__Type.__ClassType;
			return Result;
		}
		
		public override TUniSqlFormatter.__Type GetSqlFormatterClass()
		{
			TUniSqlFormatter.__Type Result = TDB2Formatter.__Type.__ClassType;
			return Result;
		}
		
		public override TConverterManager.__Type GetConverterManagerClass()
		{
			TConverterManager.__Type Result = TDB2ConverterManager.__Type.__ClassType;
			return Result;
		}
		
		public override TOptionsList GetConnectionOptions()
		{
			TOptionsList Result;
			if (FConnectionOptions == null)
			{
				// This does not call the ODBC version, so DB2 gets only these four connection
				// options. DefaultStrParamSize, DetectFieldsOnPrepare, DSNType and VarBytesAsBlob
				// are absent, and the list name resolves to "DB2".
				FConnectionOptions = new TOptionsList((Borland.Delphi.Units.System.GetMetaFromObject(this) as TDB2UniProvider.__Type).GetProviderName());
				FConnectionOptions.Add(new TIntegerOption("ConnectionTimeout", 1002, new Borland.Delphi.TClass[] {TDB2Connection.__Type.__ClassType, TDB2ConnectionParameters.__Type.__ClassType}, 15, true, null));
				// FunctionPath and Schema target both the DB2 connection and
				// TDB2ConnectionParameters, whose SetProp handles ids 2002 and 2001.
				FConnectionOptions.Add(new TStringOption("FunctionPath", 2002, new Borland.Delphi.TClass[] {TDB2Connection.__Type.__ClassType, TDB2ConnectionParameters.__Type.__ClassType}, "", true, null));
				FConnectionOptions.Add(new TStringOption("Schema", 2001, new Borland.Delphi.TClass[] {TDB2Connection.__Type.__ClassType, TDB2ConnectionParameters.__Type.__ClassType}, "", true, null));
				FConnectionOptions.Add(new TBooleanOption("UseUnicode", 1001, new Borland.Delphi.TClass[] {TDB2Connection.__Type.__ClassType}, false, true, null));
			}
			Result = FConnectionOptions;
			return Result;
		}
		
		public override TOptionsList GetSQLOptions()
		{
			TOptionsList Result;
			if (FSQLOptions == null)
			{
				FSQLOptions = new TOptionsList((Borland.Delphi.Units.System.GetMetaFromObject(this) as TDB2UniProvider.__Type).GetProviderName());
				// The SQL list matches ODBC's, except that CommandTimeout is bound to the DB2
				// command class.
				FSQLOptions.Add(new TIntegerOption("CommandTimeout", 1003, new Borland.Delphi.TClass[] {TDB2Command.__Type.__ClassType}, 0, false, null));
			}
			Result = FSQLOptions;
			return Result;
		}
		
		public override TOptionsList GetDataSetOptions()
		{
			TOptionsList Result;
			if (FDataSetOptions == null)
			{
				// Compared with ODBC, ExtendedFieldsInfo defaults to true and FetchAll to false.
				// KeySequence and SequenceMode are bound to the DB2 data set service class rather
				// than the record set.
				FDataSetOptions = new TOptionsList((Borland.Delphi.Units.System.GetMetaFromObject(this) as TDB2UniProvider.__Type).GetProviderName());
				FDataSetOptions.Add(new TIntegerOption("CommandTimeout", 1003, new Borland.Delphi.TClass[] {TDB2RecordSet.__Type.__ClassType}, 0, false, null));
				FDataSetOptions.Add(new TBooleanOption("ExtendedFieldsInfo", 51, new Borland.Delphi.TClass[] {TDB2RecordSet.__Type.__ClassType}, true, false, null));
				FDataSetOptions.Add(new TStringOption("KeySequence", 101, new Borland.Delphi.TClass[] {TCustomDB2DataSetService.__Type.__ClassType}, "", false, null));
				FDataSetOptions.Add(new TBooleanOption("FetchAll", 22, new Borland.Delphi.TClass[] {TDB2RecordSet.__Type.__ClassType}, false, false, null));
				FDataSetOptions.Add(new TEnumeratorOption("SequenceMode", 102, new Borland.Delphi.TClass[] {TCustomDB2DataSetService.__Type.__ClassType}, TDB2SequenceMode.smPost, typeof( TDB2SequenceMode ), false));
			}
			Result = FDataSetOptions;
			return Result;
		}
		
		// Constructor
		public TDB2UniProvider(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
		
		public TDB2UniProvider()
		{
		}
		
		static TDB2UniProvider()
		{
			// Runs the DB2UniProvider unit's static initialization before this class is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.DB2.Units.DB2UniProvider).TypeHandle);
		}
		
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class __Type : Devart.UniDac.ODBC.TODBCUniProvider.__Type
		{
			
			public __Type()
			{
				FInstanceTypeHandle = typeof(Devart.UniDac.DB2.TDB2UniProvider).TypeHandle;
				FClassParent = Devart.UniDac.ODBC.TODBCUniProvider.__Type.__ClassType;
			}
			
			static __Type()
			{
				__ClassType = new Devart.UniDac.DB2.TDB2UniProvider.__Type();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.DB2.TDB2UniProvider).TypeHandle);
			}
			
			public override string GetProviderName()
			{
				// This string names the DB2 option lists, because GetMetaFromObject returns this
				// class reference for DB2 provider objects.
				string Result = "DB2";
				return Result;
			}
			
			public override object Create(System.ComponentModel.Component AOwner)
			{
				object Result = new Devart.UniDac.DB2.TDB2UniProvider(AOwner);
				return Result;
			}
			
			public override object Create()
			{
				object Result = new Devart.UniDac.DB2.TDB2UniProvider();
				return Result;
			}
		}
	}
}
namespace Devart.ASEDac
{
	using System;
	using Borland.Delphi;
	using Borland.Vcl;
	using Devart.Dac;
	using Devart.ODBCDac;
	
	[Borland.Delphi.TUnitNameAttribute("Devart.ASEDac.ASEClassesUni")]
	public partial class TASESQLInfo : TODBCSQLInfo
	{
		
		// Public Routines
		
		public override char LeftQuote()
		{
			// Identifiers are wrapped in square brackets instead of whatever TODBCSQLInfo returns.
			// These two quote methods are the only overrides.
			char Result = '[';
			return Result;
		}
		
		public override char RightQuote()
		{
			char Result = ']';
			return Result;
		}
		
		static TASESQLInfo()
		{
			// Runs the ASEClassesUni unit's static initialization before this class is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ASEDac.Units.ASEClassesUni).TypeHandle);
		}
		
		/// <summary>
		/// The parser class is passed straight to the base constructor.
		/// </summary>
		public TASESQLInfo(TSQLParser.__Type ParserClass) : base(ParserClass)
		{
		}
		
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class __Type : TODBCSQLInfo.__Type
		{
			
			public __Type()
			{
				FInstanceTypeHandle = typeof(Devart.ASEDac.TASESQLInfo).TypeHandle;
				FClassParent = Devart.ODBCDac.TODBCSQLInfo.__Type.__ClassType;
			}
			
			static __Type()
			{
				__ClassType = new Devart.ASEDac.TASESQLInfo.__Type();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ASEDac.TASESQLInfo).TypeHandle);
			}
			
			public override object Create(TSQLParser.__Type ParserClass)
			{
				// Unlike the provider factories, this Create needs a parser class, to match the
				// only instance constructor.
				object Result = new Devart.ASEDac.TASESQLInfo(ParserClass);
				return Result;
			}
		}
	}
}
namespace Devart.ASEDac
{
	using System;
	using Borland.Delphi;
	using Borland.Vcl;
	using Devart.Dac;
	
	[Borland.Delphi.TUnitNameAttribute("Devart.ASEDac.ASEDataTypeMapUni")]
	public partial class TASEMapRules : TCRMapRules
	{
		
		static TASEMapRules()
		{
			// Runs the ASEDataTypeMapUni unit's static initialization, which holds
			// ASEConverterManager.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ASEDac.Units.ASEDataTypeMapUni).TypeHandle);
		}
		
		public TASEMapRules()
		{
		}
		
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class __Type : TCRMapRules.__Type
		{
			
			public __Type()
			{
				FInstanceTypeHandle = typeof(Devart.ASEDac.TASEMapRules).TypeHandle;
				FClassParent = Devart.Dac.TCRMapRules.__Type.__ClassType;
			}
			
			static __Type()
			{
				__ClassType = new Devart.ASEDac.TASEMapRules.__Type();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ASEDac.TASEMapRules).TypeHandle);
			}
			
			public override TConverterManager GetConverterManager()
			{
				// Returns the ASE converter manager stored on the ASEDataTypeMapUni unit,
				// following the same pattern as the DB2 map rules with their own manager.
				TConverterManager Result = Devart.ASEDac.Units.ASEDataTypeMapUni.ASEConverterManager;
				return Result;
			}
			
			public override object Create()
			{
				object Result = new Devart.ASEDac.TASEMapRules();
				return Result;
			}
		}
	}
}
