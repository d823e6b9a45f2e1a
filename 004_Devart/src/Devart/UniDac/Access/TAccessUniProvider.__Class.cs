/*
 * Registers Access as a provider for the ODBC-based unified layer. It tells callers what the
 * backend supports and which metaclasses to use for connections, commands, record sets, loaders,
 * dialogs, formatting and conversion. The nested metaclass singleton reports the name "Access" and
 * creates provider instances with or without an owner component. The connection, SQL and data-set
 * option lists are built on first request and cached in inherited fields, and later calls get the
 * same object back. Each option is bound to the Access class that consumes it.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Devart.Dac;
using Devart.AccessDac;
using Devart.UniDac;
using Devart.UniDac.ODBC;
using Devart.UniDac.Access.Units;

namespace Devart.UniDac.Access {

	[Borland.Delphi.TUnitName("Devart.UniDac.Access.AccessUniProvider")]
	public partial class TAccessUniProvider : TODBCUniProvider
	{
		[global::System.Runtime.InteropServices.ComVisible(false)]
		[global::System.CLSCompliant(false)]
		public class __Class : TODBCUniProvider.__Class
		{
			/// <summary>
			/// Set once by the static constructor below; other code reaches the Access metaclass
			/// through this field.
			/// </summary>
			public static new __Class Instance;

			public __Class()
			{
				FInstanceTypeHandle = typeof(TAccessUniProvider).TypeHandle;
				FClassParent = TODBCUniProvider.__Class.Instance;
			}

			/// <summary>
			/// Instance is assigned before the outer type's static constructor runs, and that
			/// constructor in turn initializes the AccessUniProvider unit type.
			/// </summary>
			static __Class()
			{
				Instance = new TAccessUniProvider.__Class();
				RuntimeHelpers.RunClassConstructor(typeof(TAccessUniProvider).TypeHandle);
			}

			public override string GetProviderName()
			{
				string Result = "Access";
				return Result;
			}

			public override object __Create(global::System.ComponentModel.Component AOwner)
			{
				object Result = new TAccessUniProvider(AOwner);
				return Result;
			}

			public override object __Create()
			{
				object Result = new TAccessUniProvider();
				return Result;
			}
		}

		static TAccessUniProvider()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Access.Units.AccessUniProvider).TypeHandle);
		}
		public TAccessUniProvider(global::System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}

		public TAccessUniProvider() : base()
		{
		}

		/// <summary>
		/// Server and port are reported unsupported while database is supported, and neither in/out
		/// parameters nor pooling is offered.
		/// </summary>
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

		public override bool IsPoolingSupported()
		{
			bool Result = false;
			return Result;
		}

		/// <summary>
		/// The generic base metaclasses are returned for connection parameters and pool management,
		/// unlike the Advantage provider, which supplies ADS-specific ones.
		/// </summary>
		public override TCRConnectionParameters.__Class GetConnectionParametersClass()
		{
			TCRConnectionParameters.__Class Result = TCRConnectionParameters.__Class.Instance;
			return Result;
		}

		public override TCRConnectionPoolManager.__Class GetConnectionPoolingManagerClass()
		{
			TCRConnectionPoolManager.__Class Result = TCRConnectionPoolManager.__Class.Instance;
			return Result;
		}

		/// <summary>
		/// Each Get...Class method returns a metaclass singleton rather than an instance, so the
		/// caller creates objects later from it.
		/// </summary>
		public override TCRConnection.__Class GetConnectionClass()
		{
			TCRConnection.__Class Result = TAccessConnection.__Class.Instance;
			return Result;
		}

		public override TCRCommand.__Class GetCommandClass()
		{
			TCRCommand.__Class Result = TAccessCommand.__Class.Instance;
			return Result;
		}

		public override TCRRecordSet.__Class GetRecordSetClass()
		{
			TCRRecordSet.__Class Result = TAccessRecordSet.__Class.Instance;
			return Result;
		}

		public override TDADataSetService.__Class GetDataSetServiceClass()
		{
			TDADataSetService.__Class Result = TCustomAccessDataSetService.__Class.Instance;
			return Result;
		}

		public override TCRLoader.__Class GetLoaderClass()
		{
			TCRLoader.__Class Result = TAccessLoader.__Class.Instance;
			return Result;
		}

		public override TConnectDialogService.__Class GetConnectDialogServiceClass()
		{
			TConnectDialogService.__Class Result = TAccessConnectDialogService.__Class.Instance;
			return Result;
		}

		public override TUniSqlFormatter.__Class GetSqlFormatterClass()
		{
			TUniSqlFormatter.__Class Result = TAccessFormatter.__Class.Instance;
			return Result;
		}

		public override TConverterManager.__Class GetConverterManagerClass()
		{
			TConverterManager.__Class Result = TAccessConverterManager.__Class.Instance;
			return Result;
		}

		/// <summary>
		/// The list is built only while FConnectionOptions is null; later calls return the cached
		/// list, so anything a caller adds to it persists for this provider instance.
		/// </summary>
		public override TOptionsList GetConnectionOptions()
		{
			TOptionsList Result;
			if (FConnectionOptions == null)
			{
				// The list is named after GetProviderName, found virtually through this object's
				// metaclass, which yields "Access" here.
				FConnectionOptions = new TOptionsList((Borland.Delphi.Units.System.GetMetaFromObject(this) as TAccessUniProvider.__Class).GetProviderName());
				// Every connection option targets TAccessConnection. ConnectionTimeout defaults to
				// 15, boxed as sbyte, and the Boolean switches ExclusiveLock, ExtendedAnsiSQL,
				// ForceCreateDatabase and UseUnicode default to false.
				FConnectionOptions.Add(new TIntegerOption("ConnectionTimeout", 1002, new __TClass[] { TAccessConnection.__Class.Instance }, (object)(sbyte)15, true, null));
				FConnectionOptions.Add(new TBooleanOption("ExclusiveLock", 2003, new __TClass[] { TAccessConnection.__Class.Instance }, (object)false, true, null));
				FConnectionOptions.Add(new TBooleanOption("ExtendedAnsiSQL", 2002, new __TClass[] { TAccessConnection.__Class.Instance }, (object)false, true, null));
				FConnectionOptions.Add(new TBooleanOption("ForceCreateDatabase", 2004, new __TClass[] { TAccessConnection.__Class.Instance }, (object)false, true, null));
				FConnectionOptions.Add(new TStringOption("SystemDatabase", 2001, new __TClass[] { TAccessConnection.__Class.Instance }, (object)"", true, null));
				FConnectionOptions.Add(new TBooleanOption("UseUnicode", 1001, new __TClass[] { TAccessConnection.__Class.Instance }, (object)false, true, null));
			}
			Result = FConnectionOptions;
			return Result;
		}

		public override TOptionsList GetSQLOptions()
		{
			TOptionsList Result;
			if (FSQLOptions == null)
			{
				FSQLOptions = new TOptionsList((Borland.Delphi.Units.System.GetMetaFromObject(this) as TAccessUniProvider.__Class).GetProviderName());
				// CommandTimeout here is bound to the command class; the data-set list below
				// declares the same name again for the record-set class, and both default to 0.
				FSQLOptions.Add(new TIntegerOption("CommandTimeout", 1003, new __TClass[] { TAccessCommand.__Class.Instance }, (object)(sbyte)0, false, null));
			}
			Result = FSQLOptions;
			return Result;
		}

		public override TOptionsList GetDataSetOptions()
		{
			TOptionsList Result;
			if (FDataSetOptions == null)
			{
				FDataSetOptions = new TOptionsList((Borland.Delphi.Units.System.GetMetaFromObject(this) as TAccessUniProvider.__Class).GetProviderName());
				FDataSetOptions.Add(new TIntegerOption("CommandTimeout", 1003, new __TClass[] { TAccessRecordSet.__Class.Instance }, (object)(sbyte)0, false, null));
				// ExtendedFieldsInfo and FetchAll both default to true for Access record sets.
				FDataSetOptions.Add(new TBooleanOption("ExtendedFieldsInfo", 51, new __TClass[] { TAccessRecordSet.__Class.Instance }, (object)true, false, null));
				FDataSetOptions.Add(new TBooleanOption("FetchAll", 22, new __TClass[] { TAccessRecordSet.__Class.Instance }, (object)true, false, null));
			}
			Result = FDataSetOptions;
			return Result;
		}
	}
}
