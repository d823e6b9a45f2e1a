/*
 * Adds database, connection timeout and server-type settings to the shared connection parameters.
 * SetProp fills them from variants by numeric id, AssignTo copies them, Equals compares them after
 * the base fields, and ConnectParamsToString prints the database. The nested metaclass creates
 * instances and links to the base metaclass, and Instance2 holds its singleton.
 */
using System;


using System.Runtime.CompilerServices;

using System.Runtime.InteropServices;


using Borland.Delphi;
using Borland.Delphi.Units;

using Borland.Vcl;
using Borland.Vcl.Units;



using Devart.Dac.Units;

using Devart.Dac;

using Devart.ADSDac.Units;

namespace Devart.ADSDac
{
[TUnitName("Devart.ADSDac.ADSConnectionPoolUni")]
public partial class TADSConnectionParameters : TCRConnectionParameters
{
	public string Database;
	public int ConnectionTimeout;
	public string ServerTypes;

	protected internal override void AssignTo(MarshalByRefObject Dest)
	{
		base.AssignTo(Dest);
		// Only a TADSConnectionParameters target receives the three extra fields; a target of any
		// other type gets just what the base copy wrote.
		if (Dest is TADSConnectionParameters)
		{
			((TADSConnectionParameters) Dest).Database = Database;
			((TADSConnectionParameters) Dest).ConnectionTimeout = ConnectionTimeout;
			((TADSConnectionParameters) Dest).ServerTypes = ServerTypes;
		}
	}

	public override string ConnectParamsToString()
	{
		string _result = default(string);
		// Only Database is appended, ending in a carriage return: database "data" adds
		// "Database=data\r", while timeout and server types are left out.
		_result = base.ConnectParamsToString() + CRFunctions._Format("Database=%s\r", (new object[]{Database}));
		return _result;
	}

	public override bool Equals(TCRConnectionParameters Obj)
	{
		bool _result = default(bool);
		_result = base.Equals(Obj);
		// The result stays true only when none of the three fields differ; Database compares
		// case-sensitively, but ServerTypes goes through SameText and ignores case, so "A" and "a"
		// match there. A non-ADS Obj keeps the base result.
		if (_result && (Obj is TADSConnectionParameters))
			_result = ((Database != ((TADSConnectionParameters) Obj).Database) || (ConnectionTimeout != ((TADSConnectionParameters) Obj).ConnectionTimeout) || !(SysUtils.SameText(ServerTypes, ((TADSConnectionParameters) Obj).ServerTypes))) == false;
		return _result;
	}


	public override bool SetProp(int Prop, [In]object Value)
	{
		bool _result = true;
		switch (Prop)
		{
			case 38 :
				Database = VariantHelper.op_Implicit(Value);
				break;
			case 1002 :
				ConnectionTimeout = VariantHelper.op_Implicit(Value);
				break;
			case 2001 :
				ServerTypes = VariantHelper.op_Implicit(Value);
				break;
			// Ids not listed here go to the base class, and its result is returned.
			default :
				_result = base.SetProp(Prop, Value);
				break;
		}
		return _result;
	}

	static TADSConnectionParameters()
	{
		RuntimeHelpers.RunClassConstructor(typeof(ADSConnectionPoolUni).TypeHandle);
	}



	#region Nested classes

	[ComVisible(false)][CLSCompliant(false)]public class ADSConnectionParametersClass: TCRConnectionParameters.ConnectionParametersClass
	{
		public ADSConnectionParametersClass()
		{
			FInstanceTypeHandle = typeof(TADSConnectionParameters).TypeHandle;
			FClassParent = TCRConnectionParameters.ConnectionParametersClass.Instance;
		}


		static ADSConnectionParametersClass()
		{
			Instance2 = new ADSConnectionParametersClass();
			RuntimeHelpers.RunClassConstructor(typeof(TADSConnectionParameters).TypeHandle);
		}

		public override object CreateInstance()
		{
			object _result = default(object);
			_result = new TADSConnectionParameters();
			return _result;
		}

		public static ADSConnectionParametersClass Instance2;
	}
	#endregion
}

}
