/*
 * Supplies ADS-specific map rules and connection parameters. Each class has a nested descriptor
 * class whose static constructor builds the descriptor instance held in fuq or fur, and then
 * forces the owning class's static constructor. That constructor in turn runs a unit type's class
 * constructor, so the unit's static initialization is done before either class is used. The
 * connection parameters add Database, ConnectionTimeout and ServerTypes. AssignTo, Equals and
 * ConnectParamsToString call the base version first, and SetProp defers to the base for codes it
 * does not handle.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using Devart.Dac;

namespace Devart.ADSDac
{
	[TUnitName("Devart.ADSDac.ADSDataTypeMapUni")]
	public class TADSMapRules : TCRMapRules
	{
		static TADSMapRules()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Devart.ADSDac.Units.ADSDataTypeMapUni).TypeHandle);
		}
		
		public TADSMapRules() : base()
		{
		}
		
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class bss : TCRMapRules.avh
		{
			static bss()
			{
				fuq = new Devart.ADSDac.TADSMapRules.bss();
				RuntimeHelpers.RunClassConstructor(typeof(Devart.ADSDac.TADSMapRules).TypeHandle);
			}
			
			public bss() : base()
			{
				// FClassParent points at TCRMapRules.avh.exd, the same parent descriptor that the
				// DBF map rules descriptor uses.
				base.FInstanceTypeHandle = typeof(Devart.ADSDac.TADSMapRules).TypeHandle;
				base.FClassParent = Devart.Dac.TCRMapRules.avh.exd;
			}
			
			public override TConverterManager GetConverterManager()
			{
				TConverterManager Result;
				// Nothing is created here: the result is whatever ADSDataTypeMapUni currently
				// holds in its static ADSConverterManager.
				Result = Devart.ADSDac.Units.ADSDataTypeMapUni.ADSConverterManager;
				return Result;
			}
			
			public override object __n44d8890f883820620ec58307() { return new Devart.ADSDac.TADSMapRules(); }
		}
	}
	
	[TUnitName("Devart.ADSDac.ADSConnectionPoolUni")]
	public class TADSConnectionParameters : TCRConnectionParameters
	{
		static TADSConnectionParameters()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Devart.ADSDac.Units.ADSConnectionPoolUni).TypeHandle);
		}
		protected internal override void AssignTo(MarshalByRefObject Dest)
		{
			base.AssignTo(Dest);
			// When Dest is not a TADSConnectionParameters, the as-cast yields null and Dest
			// receives only what the base AssignTo copied.
			TADSConnectionParameters destParams = ((object)Dest) as TADSConnectionParameters;
			if (destParams != null)
			{
				destParams.Database = this.Database;
				destParams.ConnectionTimeout = this.ConnectionTimeout;
				destParams.ServerTypes = this.ServerTypes;
			}
		}
		
		protected internal override string ConnectParamsToString()
		{
			string baseParams = base.ConnectParamsToString();
			// Each entry ends with a carriage return, so a Database of "Sales" appends
			// "Database=Sales\r" to the base text.
			string ownParams = SysUtils.Format("Database=%s\r", new object[]{this.Database});
			string Result = baseParams + ownParams;
			return Result;
		}
		
		public override bool Equals(TCRConnectionParameters Obj)
		{
			bool Result;
			Result = base.Equals(Obj);
			TADSConnectionParameters otherParams = ((object)Obj) as TADSConnectionParameters;
			// A false base result is kept, and an Obj of another parameters type is judged by the
			// base comparison alone.
			if (Result && otherParams != null)
			{
				// Equal only when the Database comparison call returns 0, ConnectionTimeout
				// matches exactly and ServerTypes matches ignoring case, so "ALS" and "als" pass.
				Result = !(Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(this.Database, otherParams.Database) != 0 || this.ConnectionTimeout != otherParams.ConnectionTimeout || !SysUtils.SameText(this.ServerTypes, otherParams.ServerTypes));
			}
			return Result;
		}
		
		public override bool SetProp(int Prop, [In] [Variant] object Value)
		{
			bool Result;
			Result = true;
			// Handled codes return true; any other code, such as 39, goes to the base SetProp and
			// its result is returned.
			switch (Prop)
			{
				case 38:
				this.Database = VariantHelper.op_Implicit(Value);
				break;
				case 1002:
				this.ConnectionTimeout = VariantHelper.op_Implicit(Value);
				break;
				case 2001:
				this.ServerTypes = VariantHelper.op_Implicit(Value);
				break;
				default:
				Result = base.SetProp(Prop, Value);
				break;
			}
			return Result;
		}
		
		public TADSConnectionParameters()
		{
		}
		
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class bst : TCRConnectionParameters.awg
		{
			static bst()
			{
				fur = new Devart.ADSDac.TADSConnectionParameters.bst();
				RuntimeHelpers.RunClassConstructor(typeof(Devart.ADSDac.TADSConnectionParameters).TypeHandle);
			}
			
			public bst() : base()
			{
				base.FInstanceTypeHandle = typeof(Devart.ADSDac.TADSConnectionParameters).TypeHandle;
				base.FClassParent = Devart.Dac.TCRConnectionParameters.awg.eyc;
			}
			
			public override object __n44d8890f883820620ec58307() { return new Devart.ADSDac.TADSConnectionParameters(); }
		}
	}
}
