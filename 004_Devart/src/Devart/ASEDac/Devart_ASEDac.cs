/*
 * Defines the ASE connection parameters and the UniDAC provider that plugs ASE classes into the
 * ODBC-based provider framework. TASEConnectionParameters adds Database, Port and
 * ConnectionTimeout to the base parameters for copying, comparison, string form and property
 * setting. TASEUniProvider answers capability queries. For each framework role it returns a
 * descriptor read from a static field of that ASE class's nested descriptor type. Its three option
 * lists are built on first request and cached in FConnectionOptions, FSQLOptions and
 * FDataSetOptions. Each nested descriptor class creates its instance in a static constructor, then
 * forces the owning class's static constructor.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.Interfaces;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using Devart.Dac;
using Devart.UniDac;
using Devart.UniDac.ODBC;

namespace Devart.ASEDac
{
	[TUnitName("Devart.ASEDac.ASEConnectionPoolUni")]
	public class TASEConnectionParameters : TCRConnectionParameters
	{
		static TASEConnectionParameters()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Devart.ASEDac.Units.ASEConnectionPoolUni).TypeHandle);
		}
		protected internal override void AssignTo(MarshalByRefObject Dest)
		{
			base.AssignTo(Dest);
			// Base fields are already copied; the three ASE fields follow only when Dest is itself
			// a TASEConnectionParameters, because the as-cast gives null otherwise.
			TASEConnectionParameters destParams = ((object)Dest) as TASEConnectionParameters;
			if (destParams != null)
			{
				destParams.Database = this.Database;
				destParams.Port = this.Port;
				destParams.ConnectionTimeout = this.ConnectionTimeout;
			}
		}
		
		protected internal override string ConnectParamsToString()
		{
			string baseParams = base.ConnectParamsToString();
			// Port is formatted with %d and precedes Database, so Port 5000 and Database "pubs"
			// append "Port=5000\rDatabase=pubs\r" to the base text.
			string ownParams = SysUtils.Format("Port=%d\rDatabase=%s\r", new object[]{this.Port, this.Database});
			string Result = baseParams + ownParams;
			return Result;
		}
		
		public override bool Equals(TCRConnectionParameters Obj)
		{
			bool Result;
			Result = base.Equals(Obj);
			// If the base comparison already failed, or Obj is some other parameters type, the
			// base result is returned unchanged.
			TASEConnectionParameters otherParams = ((object)Obj) as TASEConnectionParameters;
			if (Result && otherParams != null)
			{
				// Three extra tests: the Database comparison call must return 0, and Port and
				// ConnectionTimeout must be numerically equal.
				Result = !(Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(this.Database, otherParams.Database) != 0 || this.Port != otherParams.Port || this.ConnectionTimeout != otherParams.ConnectionTimeout);
			}
			return Result;
		}
		
		public override bool SetProp(int Prop, [In] [Variant] object Value)
		{
			bool Result;
			Result = true;
			// Codes 38, 39 and 1002 set Database, Port and ConnectionTimeout and return true;
			// every other code is passed to the base SetProp, whose result is returned.
			switch (Prop)
			{
				case 38:
				this.Database = VariantHelper.op_Implicit(Value);
				break;
				case 39:
				this.Port = VariantHelper.op_Implicit(Value);
				break;
				case 1002:
				this.ConnectionTimeout = VariantHelper.op_Implicit(Value);
				break;
				default:
				Result = base.SetProp(Prop, Value);
				break;
			}
			return Result;
		}
		
		public TASEConnectionParameters()
		{
		}
		
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class brq : TCRConnectionParameters.awg
		{
			static brq()
			{
				// The instance is stored in fto before the parameters class's static constructor
				// is forced; GetConnectionParametersClass below reads fto.
				fto = new Devart.ASEDac.TASEConnectionParameters.brq();
				RuntimeHelpers.RunClassConstructor(typeof(Devart.ASEDac.TASEConnectionParameters).TypeHandle);
			}
			
			public brq() : base()
			{
				base.FInstanceTypeHandle = typeof(Devart.ASEDac.TASEConnectionParameters).TypeHandle;
				base.FClassParent = Devart.Dac.TCRConnectionParameters.awg.eyc;
			}
			
			public override object __n44d8890f883820620ec58307() { return new Devart.ASEDac.TASEConnectionParameters(); }
		}
	}
}
namespace Devart.UniDac.ASE
{
	
	[TUnitName("Devart.UniDac.ASE.ASEUniProvider")]
	public class TASEUniProvider : TODBCUniProvider
	{
		
		/// <summary>
		/// All four capability checks here return true without looking at any state: database,
		/// port, in-out parameters and pooling.
		/// </summary>
		public override bool IsDatabaseSupported()
		{
			bool Result;
			Result = true;
			return Result;
		}
		
		public override bool IsPortSupported()
		{
			bool Result;
			Result = true;
			return Result;
		}
		
		public override bool IsInOutParamSupported()
		{
			bool Result;
			Result = true;
			return Result;
		}
		
		public override bool IsPoolingSupported()
		{
			bool Result;
			Result = true;
			return Result;
		}
		
		/// <summary>
		/// Each Get...Class method only reads a static descriptor field from the matching type's
		/// nested class; no object is constructed.
		/// </summary>
		public override TSQLParser.auo GetParserClass()
		{
			TSQLParser.auo Result;
			Result = Devart.ASEDac.TASEParser.brm.ftk;
			return Result;
		}
		
		public override TCRConnectionParameters.awg GetConnectionParametersClass()
		{
			TCRConnectionParameters.awg Result;
			Result = Devart.ASEDac.TASEConnectionParameters.brq.fto;
			return Result;
		}
		
		public override TCRConnectionPoolManager.awf GetConnectionPoolingManagerClass()
		{
			TCRConnectionPoolManager.awf Result;
			Result = Devart.ASEDac.TASEConnectionPoolManager.brh.ftf;
			return Result;
		}
		
		public override TCRConnection.avg GetConnectionClass()
		{
			TCRConnection.avg Result;
			Result = Devart.ASEDac.TASEConnection.brj.fth;
			return Result;
		}
		
		public override TCRServerEnumerator.azx GetServerEnumeratorClass()
		{
			TCRServerEnumerator.azx Result;
			Result = Devart.ASEDac.TASEServerEnumerator.brs.ftq;
			return Result;
		}
		
		public override TCRTransaction.ave GetTransactionClass()
		{
			TCRTransaction.ave Result;
			Result = Devart.ASEDac.TASETransaction.brp.ftn;
			return Result;
		}
		
		public override TCRCommand.avy GetCommandClass()
		{
			TCRCommand.avy Result;
			Result = Devart.ASEDac.TASECommand.brk.fti;
			return Result;
		}
		
		public override TCRRecordSet.axk GetRecordSetClass()
		{
			TCRRecordSet.axk Result;
			Result = Devart.ASEDac.TASERecordSet.brt.ftr;
			return Result;
		}
		
		public override TDADataSetService.ayv GetDataSetServiceClass()
		{
			TDADataSetService.ayv Result;
			Result = Devart.ASEDac.TCustomASEDataSetService.bru.fts;
			return Result;
		}
		
		public override TDAScriptProcessor.bad GetScriptProcessorClass()
		{
			TDAScriptProcessor.bad Result;
			Result = Devart.ASEDac.TASEScriptProcessor.brw.ftu;
			return Result;
		}
		
		public override TCRLoader.bah GetLoaderClass()
		{
			TCRLoader.bah Result;
			Result = Devart.ASEDac.TASELoader.brx.ftv;
			return Result;
		}
		
		public override TCRMetaData.aza GetMetaDataClass()
		{
			TCRMetaData.aza Result;
			Result = Devart.ASEDac.TASEMetaData.bry.ftw;
			return Result;
		}
		
		/// <summary>
		/// The connect dialog service and SQL formatter descriptors come from Devart.UniDac.ASE;
		/// every other lookup in this class uses a Devart.ASEDac type.
		/// </summary>
		public override TConnectDialogService.baq GetConnectDialogServiceClass()
		{
			TConnectDialogService.baq Result;
			Result = Devart.UniDac.ASE.TASEConnectDialogService.brz.ftx;
			return Result;
		}
		
		public override TUniSqlFormatter.bar GetSqlFormatterClass()
		{
			TUniSqlFormatter.bar Result;
			Result = Devart.UniDac.ASE.TASEFormatter.bsa.fty;
			return Result;
		}
		
		public override TConverterManager.avk GetConverterManagerClass()
		{
			TConverterManager.avk Result;
			Result = Devart.ASEDac.TASEConverterManager.brg.fte;
			return Result;
		}
		
		private string GetOwnProviderName()
		{
			// The result of __nef0726f7190bd53527b35cfc(this) must be a brr, whose GetProviderName
			// gives "ASE". Otherwise the as-cast yields null and the call throws a
			// NullReferenceException.
			return ((object)Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as TASEUniProvider.brr).GetProviderName();
		}
		
		public override TOptionsList GetConnectionOptions()
		{
			TOptionsList Result;
			// The list is built only while FConnectionOptions is null. Later calls return the
			// cached list as it stands, so the defaults below apply only to the first build.
			if (FConnectionOptions == null)
			{
				FConnectionOptions = new TOptionsList(GetOwnProviderName());
				// Each connection option lists only the connection descriptor fth. Id 1002 is the
				// same code that TASEConnectionParameters.SetProp maps to ConnectionTimeout, and
				// it defaults to 15.
				FConnectionOptions.Add(new TIntegerOption("ConnectionTimeout", 1002, new Borland.Delphi.__na21253d601aa31a4612b438b[] { Devart.ASEDac.TASEConnection.brj.fth }, VariantHelper.op_Implicit((sbyte)15), true, null));
				FConnectionOptions.Add(new TBooleanOption("UseUnicode", 1001, new Borland.Delphi.__na21253d601aa31a4612b438b[] { Devart.ASEDac.TASEConnection.brj.fth }, VariantHelper.op_Implicit(false), true, null));
				FConnectionOptions.Add(new TBooleanOption("AnsiNull", 2001, new Borland.Delphi.__na21253d601aa31a4612b438b[] { Devart.ASEDac.TASEConnection.brj.fth }, VariantHelper.op_Implicit(true), true, null));
				FConnectionOptions.Add(new TStringOption("ApplicationName", 2002, new Borland.Delphi.__na21253d601aa31a4612b438b[] { Devart.ASEDac.TASEConnection.brj.fth }, VariantHelper.op_Implicit(""), true, null));
				// Enumeration options take the enum type alongside the default member: smDirect
				// here, and epDisable for EncryptPassword below.
				FConnectionOptions.Add(new TEnumeratorOption("SelectMethod", 2003, new Borland.Delphi.__na21253d601aa31a4612b438b[] { Devart.ASEDac.TASEConnection.brj.fth }, Devart.ASEDac.TASESelectMethod.smDirect, typeof(Devart.ASEDac.TASESelectMethod), true));
				// EncryptPassword and DetectFieldsOnPrepare pass false for the flag that the
				// earlier connection options set to true.
				FConnectionOptions.Add(new TEnumeratorOption("EncryptPassword", 2004, new Borland.Delphi.__na21253d601aa31a4612b438b[] { Devart.ASEDac.TASEConnection.brj.fth }, Devart.ASEDac.TASEEncryptPassword.epDisable, typeof(Devart.ASEDac.TASEEncryptPassword), false));
				FConnectionOptions.Add(new TBooleanOption("DetectFieldsOnPrepare", 1005, new Borland.Delphi.__na21253d601aa31a4612b438b[] { Devart.ASEDac.TASEConnection.brj.fth }, VariantHelper.op_Implicit(true), false, null));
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
				// The SQL list holds only CommandTimeout, with id 1003 and default 0, listing the
				// command descriptor fti.
				FSQLOptions.Add(new TIntegerOption("CommandTimeout", 1003, new Borland.Delphi.__na21253d601aa31a4612b438b[] { Devart.ASEDac.TASECommand.brk.fti }, VariantHelper.op_Implicit((sbyte)0), false, null));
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
				// CommandTimeout reappears under the same id 1003, but here it lists the record
				// set descriptor ftr instead of the command descriptor.
				FDataSetOptions.Add(new TIntegerOption("CommandTimeout", 1003, new Borland.Delphi.__na21253d601aa31a4612b438b[] { Devart.ASEDac.TASERecordSet.brt.ftr }, VariantHelper.op_Implicit((sbyte)0), false, null));
				FDataSetOptions.Add(new TBooleanOption("ExtendedFieldsInfo", 51, new Borland.Delphi.__na21253d601aa31a4612b438b[] { Devart.ASEDac.TASERecordSet.brt.ftr }, VariantHelper.op_Implicit(true), false, null));
				// FetchAll defaults to false for ASE, whereas the DBF provider defaults it to
				// true.
				FDataSetOptions.Add(new TBooleanOption("FetchAll", 22, new Borland.Delphi.__na21253d601aa31a4612b438b[] { Devart.ASEDac.TASERecordSet.brt.ftr }, VariantHelper.op_Implicit(false), false, null));
			}
			Result = FDataSetOptions;
			return Result;
		}
		static TASEUniProvider()
		{
			// Forces the ASEUniProvider unit's class constructor, so that unit's static
			// initialization comes before any use of the provider.
			RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.ASE.Units.ASEUniProvider).TypeHandle);
		}
		
		public TASEUniProvider(Component AOwner) : base(AOwner)
		{
		}
		
		public TASEUniProvider()
		{
		}
		
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class brr : TODBCUniProvider.bqb
		{
			static brr()
			{
				// ftp is assigned before TASEUniProvider's static constructor is forced.
				ftp = new Devart.UniDac.ASE.TASEUniProvider.brr();
				RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.ASE.TASEUniProvider).TypeHandle);
			}
			
			public brr() : base()
			{
				base.FInstanceTypeHandle = typeof(Devart.UniDac.ASE.TASEUniProvider).TypeHandle;
				// The parent descriptor TODBCUniProvider.bqb.frz matches TASEUniProvider's base
				// class TODBCUniProvider.
				base.FClassParent = Devart.UniDac.ODBC.TODBCUniProvider.bqb.frz;
			}
			
			public override string GetProviderName()
			{
				string Result;
				Result = "ASE";
				return Result;
			}
			
			/// <summary>
			/// Two factory overloads: one passes AOwner to the owning constructor, the other calls
			/// the parameterless constructor.
			/// </summary>
			public override object __n44d8890f883820620ec58307(Component AOwner) { return new Devart.UniDac.ASE.TASEUniProvider(AOwner); }
			
			public override object __n44d8890f883820620ec58307() { return new Devart.UniDac.ASE.TASEUniProvider(); }
		}
	}
}
