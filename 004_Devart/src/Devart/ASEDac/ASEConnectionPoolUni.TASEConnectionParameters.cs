/*
 * Adds database, port and connection-timeout settings to the shared connection parameters. SetProp
 * fills them from variants by numeric id, AssignTo copies them, Equals compares them after the
 * base fields, and ConnectParamsToString prints port and database. The nested
 * ConnectionParametersClass hides the base nested class of the same name, so
 * TASEConnectionParameters.ConnectionParametersClass names this metaclass, whose singleton is
 * Instance2.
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

using Devart.ASEDac.Units;

namespace Devart.ASEDac
{
[TUnitName("Devart.ASEDac.ASEConnectionPoolUni")]
public partial class TASEConnectionParameters : TCRConnectionParameters
{
	public string Database;
	public int Port;
	public int ConnectionTimeout;

	public TASEConnectionParameters() : base()
	{
	}


	protected internal override void AssignTo(MarshalByRefObject Dest)
	{
		base.AssignTo(Dest);
		// A target of any other type gets only what the base copy wrote.
		if (Dest is TASEConnectionParameters)
		{
			((TASEConnectionParameters) Dest).Database = Database;
			((TASEConnectionParameters) Dest).Port = Port;
			((TASEConnectionParameters) Dest).ConnectionTimeout = ConnectionTimeout;
		}
	}

	public override string ConnectParamsToString()
	{
		string _result = default(string);
		// Port is formatted before Database, and each line ends in a carriage return: port 5000
		// and database "db" add "Port=5000\rDatabase=db\r". ConnectionTimeout is not printed.
		_result = base.ConnectParamsToString() + CRFunctions._Format("Port=%d\rDatabase=%s\r", (new object[]{Port, Database}));
		return _result;
	}

	public override bool Equals(TCRConnectionParameters Obj)
	{
		bool _result = default(bool);
		_result = base.Equals(Obj);
		// All three fields must match, with Database compared case-sensitively; a non-ASE Obj
		// keeps the base result.
		if (_result && (Obj is TASEConnectionParameters))
			_result = ((Database != ((TASEConnectionParameters) Obj).Database) || (Port != ((TASEConnectionParameters) Obj).Port) || (ConnectionTimeout != ((TASEConnectionParameters) Obj).ConnectionTimeout)) == false;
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
			case 39 :
				Port = VariantHelper.op_Implicit(Value);
				break;
			// Id 1002 is also the id the ASE provider gives its ConnectionTimeout connection
			// option.
			case 1002 :
				ConnectionTimeout = VariantHelper.op_Implicit(Value);
				break;
			default :
				_result = base.SetProp(Prop, Value);
				break;
		}
		return _result;
	}

	static TASEConnectionParameters()
	{
		RuntimeHelpers.RunClassConstructor(typeof(ASEConnectionPoolUni).TypeHandle);
	}



	#region Nested classes

	[ComVisible(false)][CLSCompliant(false)]new public class ConnectionParametersClass: TCRConnectionParameters.ConnectionParametersClass
	{
		public ConnectionParametersClass()
		{
			FInstanceTypeHandle = typeof(TASEConnectionParameters).TypeHandle;
			FClassParent = TCRConnectionParameters.ConnectionParametersClass.Instance;
		}


		static ConnectionParametersClass()
		{
			Instance2 = new ConnectionParametersClass();
			RuntimeHelpers.RunClassConstructor(typeof(TASEConnectionParameters).TypeHandle);
		}

		public override object CreateInstance()
		{
			object _result = default(object);
			_result = new TASEConnectionParameters();
			return _result;
		}

		public static ConnectionParametersClass Instance2;
	}
	#endregion
}

}
