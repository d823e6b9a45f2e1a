/*
 * Configures the DBF UniDAC provider on top of the ODBC-based base class. Its capability checks
 * report a database setting as supported, but no server, port, in-out parameters or pooling. Class
 * lookups return DBF descriptors for most roles, but generic base descriptors for connection
 * parameters and the pool manager. Lookups not overridden here are inherited from
 * TODBCUniProvider. The three option lists are built on first request, cached in their fields, and
 * named with "DBF", which is obtained through the nested descriptor bsc.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using Devart.Dac;
using Devart.UniDac;
using Devart.UniDac.ODBC;

namespace Devart.UniDac.DBF
{
	[TUnitName("Devart.UniDac.DBF.DBFUniProvider")]
	public class TDBFUniProvider : TODBCUniProvider
	{
		
		/// <summary>
		/// These are fixed answers; of the five checks, only IsDatabaseSupported returns true.
		/// </summary>
		public override bool IsServerSupported()
		{
			bool Result;
			Result = false;
			return Result;
		}
		
		public override bool IsDatabaseSupported()
		{
			bool Result;
			Result = true;
			return Result;
		}
		
		public override bool IsPortSupported()
		{
			bool Result;
			Result = false;
			return Result;
		}
		
		public override bool IsInOutParamSupported()
		{
			bool Result;
			Result = false;
			return Result;
		}
		
		public override bool IsPoolingSupported()
		{
			bool Result;
			Result = false;
			return Result;
		}
		
		public override TCRConnectionParameters.awg GetConnectionParametersClass()
		{
			TCRConnectionParameters.awg Result;
			// This is the same descriptor that the ADS and ASE parameter descriptors name as their
			// FClassParent, so no DBF-specific parameters type is supplied.
			Result = Devart.Dac.TCRConnectionParameters.awg.eyc;
			return Result;
		}
		
		public override TCRConnectionPoolManager.awf GetConnectionPoolingManagerClass()
		{
			TCRConnectionPoolManager.awf Result;
			// The base pool manager descriptor eyb is returned, consistent with IsPoolingSupported
			// returning false.
			Result = Devart.Dac.TCRConnectionPoolManager.awf.eyb;
			return Result;
		}
		
		public override TCRConnection.avg GetConnectionClass()
		{
			TCRConnection.avg Result;
			Result = Devart.DBFDac.TDBFConnection.bsd.fub;
			return Result;
		}
		
		public override TCRCommand.avy GetCommandClass()
		{
			TCRCommand.avy Result;
			Result = Devart.DBFDac.TDBFCommand.bse.fuc;
			return Result;
		}
		
		public override TCRRecordSet.axk GetRecordSetClass()
		{
			TCRRecordSet.axk Result;
			Result = Devart.DBFDac.TDBFRecordSet.bsh.fuf;
			return Result;
		}
		
		public override TDADataSetService.ayv GetDataSetServiceClass()
		{
			TDADataSetService.ayv Result;
			Result = Devart.DBFDac.TCustomDBFDataSetService.bsi.fug;
			return Result;
		}
		
		public override TCRLoader.bah GetLoaderClass()
		{
			TCRLoader.bah Result;
			Result = Devart.DBFDac.TDBFLoader.bsk.fui;
			return Result;
		}
		
		public override TConnectDialogService.baq GetConnectDialogServiceClass()
		{
			TConnectDialogService.baq Result;
			Result = Devart.UniDac.DBF.TDBFConnectDialogService.bsl.fuj;
			return Result;
		}
		
		public override TUniSqlFormatter.bar GetSqlFormatterClass()
		{
			TUniSqlFormatter.bar Result;
			Result = Devart.UniDac.DBF.TDBFFormatter.bsm.fuk;
			return Result;
		}
		
		public override TConverterManager.avk GetConverterManagerClass()
		{
			TConverterManager.avk Result;
			Result = Devart.DBFDac.TDBFConverterManager.bsb.ftz;
			return Result;
		}
		
		private string GetOwnProviderName()
		{
			// The result of __nef0726f7190bd53527b35cfc(this) must be a bsc, whose GetProviderName
			// returns "DBF". Otherwise the as-cast gives null and the call throws.
			return ((object)Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as TDBFUniProvider.bsc).GetProviderName();
		}
		
		public override TOptionsList GetConnectionOptions()
		{
			TOptionsList Result;
			// Created only on the first call; later calls return the cached FConnectionOptions
			// unchanged.
			if (FConnectionOptions == null)
			{
				FConnectionOptions = new TOptionsList(GetOwnProviderName());
				// Every option lists only the DBF connection descriptor fub. ConnectionTimeout (id
				// 1002, default 15) and UseUnicode (id 1001, default false) match the ASE
				// provider's settings.
				FConnectionOptions.Add(new TStringOption("CollatingSequence", 2001, new Borland.Delphi.__na21253d601aa31a4612b438b[] { Devart.DBFDac.TDBFConnection.bsd.fub }, VariantHelper.op_Implicit(""), true, null));
				FConnectionOptions.Add(new TIntegerOption("ConnectionTimeout", 1002, new Borland.Delphi.__na21253d601aa31a4612b438b[] { Devart.DBFDac.TDBFConnection.bsd.fub }, VariantHelper.op_Implicit((sbyte)15), true, null));
				FConnectionOptions.Add(new TBooleanOption("UseUnicode", 1001, new Borland.Delphi.__na21253d601aa31a4612b438b[] { Devart.DBFDac.TDBFConnection.bsd.fub }, VariantHelper.op_Implicit(false), true, null));
			}
			Result = FConnectionOptions;
			return Result;
		}
		
		public override TOptionsList GetSQLOptions()
		{
			TOptionsList Result;
			if (FSQLOptions == null)
			{
				FSQLOptions = new TOptionsList(GetOwnProviderName());
				// CommandTimeout, with id 1003 and default 0, lists the command descriptor fuc.
				FSQLOptions.Add(new TIntegerOption("CommandTimeout", 1003, new Borland.Delphi.__na21253d601aa31a4612b438b[] { Devart.DBFDac.TDBFCommand.bse.fuc }, VariantHelper.op_Implicit((sbyte)0), false, null));
			}
			Result = FSQLOptions;
			return Result;
		}
		
		public override TOptionsList GetDataSetOptions()
		{
			TOptionsList Result;
			if (FDataSetOptions == null)
			{
				FDataSetOptions = new TOptionsList(GetOwnProviderName());
				// The same CommandTimeout id 1003 is reused but lists the record set descriptor
				// fuf.
				FDataSetOptions.Add(new TIntegerOption("CommandTimeout", 1003, new Borland.Delphi.__na21253d601aa31a4612b438b[] { Devart.DBFDac.TDBFRecordSet.bsh.fuf }, VariantHelper.op_Implicit((sbyte)0), false, null));
				FDataSetOptions.Add(new TBooleanOption("ExtendedFieldsInfo", 51, new Borland.Delphi.__na21253d601aa31a4612b438b[] { Devart.DBFDac.TDBFRecordSet.bsh.fuf }, VariantHelper.op_Implicit(true), false, null));
				// FetchAll defaults to true here, whereas the ASE provider defaults it to false.
				FDataSetOptions.Add(new TBooleanOption("FetchAll", 22, new Borland.Delphi.__na21253d601aa31a4612b438b[] { Devart.DBFDac.TDBFRecordSet.bsh.fuf }, VariantHelper.op_Implicit(true), false, null));
			}
			Result = FDataSetOptions;
			return Result;
		}
		static TDBFUniProvider()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.DBF.Units.DBFUniProvider).TypeHandle);
		}
		
		public TDBFUniProvider(Component AOwner) : base(AOwner)
		{
		}
		
		public TDBFUniProvider()
		{
		}
		
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class bsc : TODBCUniProvider.bqb
		{
			static bsc()
			{
				// fua is assigned before TDBFUniProvider's static constructor is forced.
				fua = new Devart.UniDac.DBF.TDBFUniProvider.bsc();
				RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.DBF.TDBFUniProvider).TypeHandle);
			}
			
			public bsc() : base()
			{
				base.FInstanceTypeHandle = typeof(Devart.UniDac.DBF.TDBFUniProvider).TypeHandle;
				// The parent descriptor TODBCUniProvider.bqb.frz matches the base class
				// TODBCUniProvider.
				base.FClassParent = Devart.UniDac.ODBC.TODBCUniProvider.bqb.frz;
			}
			
			public override string GetProviderName()
			{
				string Result;
				Result = "DBF";
				return Result;
			}
			
			/// <summary>
			/// The AOwner overload passes the owner to the owning constructor; the other overload
			/// uses the parameterless constructor.
			/// </summary>
			public override object __n44d8890f883820620ec58307(Component AOwner) { return new Devart.UniDac.DBF.TDBFUniProvider(AOwner); }
			
			public override object __n44d8890f883820620ec58307() { return new Devart.UniDac.DBF.TDBFUniProvider(); }
		}
	}
}
