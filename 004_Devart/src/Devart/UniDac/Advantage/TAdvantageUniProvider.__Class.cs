/*
 * Registers Advantage as a provider in the ODBC-based unified layer, with the same shape as the
 * Access provider but pointing at ADS classes throughout. Unlike Access, it reports pooling
 * support and supplies its own connection-parameter, pool-manager and script-processor
 * metaclasses. The metaclass singleton reports the name "Advantage" and creates instances. The
 * connection, SQL and data-set option lists are built once per instance on first request and
 * cached in inherited fields.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Devart.Dac;
using Devart.ADSDac;
using Devart.UniDac;
using Devart.UniDac.ODBC;

namespace Devart.UniDac.Advantage {

using Devart.UniDac.Advantage.Units;

	[Borland.Delphi.TUnitName("Devart.UniDac.Advantage.AdvantageUniProvider")]
	public class TAdvantageUniProvider : TODBCUniProvider
	{
		[global::System.Runtime.InteropServices.ComVisible(false)]
		[global::System.CLSCompliant(false)]
		public class __Class : TODBCUniProvider.__Class
		{
			public static new __Class Instance;

			/// <summary>
			/// Reading TODBCUniProvider.__Class.Instance forces the parent metaclass's static
			/// constructor to run first, so the parent link is taken from a built object.
			/// </summary>
			public __Class()
			{
				FInstanceTypeHandle = typeof(TAdvantageUniProvider).TypeHandle;
				FClassParent = TODBCUniProvider.__Class.Instance;
			}

			static __Class()
			{
				Instance = new TAdvantageUniProvider.__Class();
				RuntimeHelpers.RunClassConstructor(typeof(TAdvantageUniProvider).TypeHandle);
			}

			public override string GetProviderName()
			{
				string Result = "Advantage";
				return Result;
			}

			public override object __Create(global::System.ComponentModel.Component AOwner)
			{
				object Result = new TAdvantageUniProvider(AOwner);
				return Result;
			}

			public override object __Create()
			{
				object Result = new TAdvantageUniProvider();
				return Result;
			}
		}

		/// <summary>
		/// Forces the AdvantageUniProvider unit type's initializer to run before any provider
		/// instance is built.
		/// </summary>
		static TAdvantageUniProvider()
		{
			RuntimeHelpers.RunClassConstructor(typeof(AdvantageUniProvider).TypeHandle);
		}
		public TAdvantageUniProvider(global::System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}

		public TAdvantageUniProvider() : base()
		{
		}

		public override bool IsServerSupported()
		{
			bool Result = false;
			return Result;
		}

		public override bool IsDatabaseSupported()
		{
			bool Result = true;
			return Result;
		}

		public override bool IsPortSupported()
		{
			bool Result = false;
			return Result;
		}

		public override bool IsInOutParamSupported()
		{
			bool Result = false;
			return Result;
		}

		/// <summary>
		/// Pooling is reported supported, and the two getters below return ADS-specific parameter
		/// and pool-manager metaclasses to go with it.
		/// </summary>
		public override bool IsPoolingSupported()
		{
			bool Result = true;
			return Result;
		}

		public override TCRConnectionParameters.__Class GetConnectionParametersClass()
		{
			TCRConnectionParameters.__Class Result = TADSConnectionParameters.__Class.Instance;
			return Result;
		}

		public override TCRConnectionPoolManager.__Class GetConnectionPoolingManagerClass()
		{
			TCRConnectionPoolManager.__Class Result = TADSConnectionPoolManager.__Class.Instance;
			return Result;
		}

		public override TCRConnection.__Class GetConnectionClass()
		{
			TCRConnection.__Class Result = TADSConnection.__Class.Instance;
			return Result;
		}

		public override TCRCommand.__Class GetCommandClass()
		{
			TCRCommand.__Class Result = TADSCommand.__Class.Instance;
			return Result;
		}

		public override TCRRecordSet.__Class GetRecordSetClass()
		{
			TCRRecordSet.__Class Result = TADSRecordSet.__Class.Instance;
			return Result;
		}

		public override TDADataSetService.__Class GetDataSetServiceClass()
		{
			TDADataSetService.__Class Result = TCustomADSDataSetService.__Class.Instance;
			return Result;
		}

		/// <summary>
		/// Replaces the script-processor metaclass with the ADS one; the Access provider keeps the
		/// inherited choice.
		/// </summary>
		public override TDAScriptProcessor.__Class GetScriptProcessorClass()
		{
			TDAScriptProcessor.__Class Result = TADSScriptProcessor.__Class.Instance;
			return Result;
		}

		public override TCRLoader.__Class GetLoaderClass()
		{
			TCRLoader.__Class Result = TADSLoader.__Class.Instance;
			return Result;
		}

		public override TConnectDialogService.__Class GetConnectDialogServiceClass()
		{
			TConnectDialogService.__Class Result = TADSConnectDialogService.__Class.Instance;
			return Result;
		}

		public override TUniSqlFormatter.__Class GetSqlFormatterClass()
		{
			TUniSqlFormatter.__Class Result = TADSFormatter.__Class.Instance;
			return Result;
		}

		public override TConverterManager.__Class GetConverterManagerClass()
		{
			TConverterManager.__Class Result = TADSConverterManager.__Class.Instance;
			return Result;
		}

		/// <summary>
		/// The list is built on the first call while FConnectionOptions is null, and the same
		/// cached list is returned on every later call.
		/// </summary>
		public override TOptionsList GetConnectionOptions()
		{
			TOptionsList Result;
			if (FConnectionOptions == null)
			{
				FConnectionOptions = new TOptionsList((Borland.Delphi.Units.System.GetMetaFromObject(this) as TAdvantageUniProvider.__Class).GetProviderName());
				// ConnectionTimeout and ServerTypes are registered for both the connection and the
				// connection-parameter metaclasses, while UseUnicode targets the connection only.
				// ConnectionTimeout defaults to 15 and UseUnicode to false.
				FConnectionOptions.Add(new TIntegerOption("ConnectionTimeout", 1002, new __TClass[] { TADSConnection.__Class.Instance, TADSConnectionParameters.__Class.Instance }, (object)(sbyte)15, true, null));
				FConnectionOptions.Add(new TBooleanOption("UseUnicode", 1001, new __TClass[] { TADSConnection.__Class.Instance }, (object)false, true, null));
				// ServerTypes defaults to the comma-separated pair "ADS,AIS".
				FConnectionOptions.Add(new TStringOption("ServerTypes", 2001, new __TClass[] { TADSConnection.__Class.Instance, TADSConnectionParameters.__Class.Instance }, (object)"ADS,AIS", true, null));
			}
			Result = FConnectionOptions;
			return Result;
		}

		public override TOptionsList GetSQLOptions()
		{
			TOptionsList Result;
			if (FSQLOptions == null)
			{
				// The list takes its name from GetProviderName through this object's metaclass,
				// giving "Advantage".
				FSQLOptions = new TOptionsList((Borland.Delphi.Units.System.GetMetaFromObject(this) as TAdvantageUniProvider.__Class).GetProviderName());
				// CommandTimeout defaults to 0 and is bound to the command class here, and to the
				// record-set class in the data-set list.
				FSQLOptions.Add(new TIntegerOption("CommandTimeout", 1003, new __TClass[] { TADSCommand.__Class.Instance }, (object)(sbyte)0, false, null));
			}
			Result = FSQLOptions;
			return Result;
		}

		public override TOptionsList GetDataSetOptions()
		{
			TOptionsList Result;
			if (FDataSetOptions == null)
			{
				FDataSetOptions = new TOptionsList((Borland.Delphi.Units.System.GetMetaFromObject(this) as TAdvantageUniProvider.__Class).GetProviderName());
				FDataSetOptions.Add(new TIntegerOption("CommandTimeout", 1003, new __TClass[] { TADSRecordSet.__Class.Instance }, (object)(sbyte)0, false, null));
				FDataSetOptions.Add(new TBooleanOption("ExtendedFieldsInfo", 51, new __TClass[] { TADSRecordSet.__Class.Instance }, (object)true, false, null));
				// FetchAll defaults to false for Advantage record sets, while the Access provider
				// defaults it to true; ExtendedFieldsInfo defaults to true in both.
				FDataSetOptions.Add(new TBooleanOption("FetchAll", 22, new __TClass[] { TADSRecordSet.__Class.Instance }, (object)false, false, null));
			}
			Result = FDataSetOptions;
			return Result;
		}
	}
}
