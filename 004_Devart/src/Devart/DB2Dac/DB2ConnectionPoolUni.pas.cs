/*
 * Carries the DB2 connection settings (database, port, schema, function path, timeout) on top of
 * the common connection parameters. Values arrive through SetProp by numeric property id, are
 * copied to another parameters object by AssignTo and are compared by Equals, so two parameter
 * sets match only when the common part and all five DB2 fields agree. The nested class object
 * creates instances and names the common parameters class as its parent.
 */
using System;
using Borland.Vcl;
using Borland.Delphi;

namespace Devart.DB2Dac
{
	//====================================================================
	[TUnitName("Devart.DB2Dac.DB2ConnectionPoolUni")]
	public class TDB2ConnectionParameters : Devart.Dac.TCRConnectionParameters
	{
		public string Database;
		public int Port;
		public string Schema;
		public string FunctionPath;
		public int ConnectionTimeout;

		static TDB2ConnectionParameters()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.DB2Dac.Units.DB2ConnectionPoolUni).TypeHandle);
		}

		public TDB2ConnectionParameters() : base()
		{
		}

		/// <summary>
		/// Common fields are copied first; the DB2 fields are copied only when Dest is itself a
		/// TDB2ConnectionParameters, otherwise only the base part moves.
		/// </summary>
		protected internal override void AssignTo(System.MarshalByRefObject Dest)
		{
			base.AssignTo(Dest);
			if ((Dest as TDB2ConnectionParameters) != null)
			{
				(Dest as TDB2ConnectionParameters).Database = Database;
				(Dest as TDB2ConnectionParameters).Port = Port;
				(Dest as TDB2ConnectionParameters).Schema = Schema;
				(Dest as TDB2ConnectionParameters).FunctionPath = FunctionPath;
				(Dest as TDB2ConnectionParameters).ConnectionTimeout = ConnectionTimeout;
			}

		}

		public override bool Equals(Devart.Dac.TCRConnectionParameters Obj)
		{
			TDB2ConnectionParameters TDB2Obj = null;
			bool Result = false;
			// A false base result short-circuits; when Obj is not a TDB2ConnectionParameters, the
			// base result alone decides.
			Result = base.Equals(Obj);
			if ((Result) && ((Obj as TDB2ConnectionParameters) != null))
			{
				TDB2Obj = Obj as TDB2ConnectionParameters;
				// String fields count as equal when __n5c13c701d68c16d38d30a747 returns 0; for
				// example, equal base fields with Port 50000 against 50001 give false.
				Result = ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Database, TDB2Obj.Database) == 0) && (Port == TDB2Obj.Port) && (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Schema, TDB2Obj.Schema) == 0) && (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FunctionPath, TDB2Obj.FunctionPath) == 0) && (ConnectionTimeout == TDB2Obj.ConnectionTimeout));
			}

			return Result;
		}

		/// <summary>
		/// Ids 1002, 2001 and 2002 are the ones the DB2 provider's options register for
		/// ConnectionTimeout, Schema and FunctionPath; unknown ids go to the base and its result is
		/// returned. Convert.ToString turns a null Value into an empty string and Convert.ToInt32
		/// turns it into 0, while an unconvertible value throws.
		/// </summary>
		public override bool SetProp(int Prop, [System.Runtime.InteropServices.In] [Variant] object Value)
		{
			bool Result = true;
			switch (Prop)
			{
				case 38:
					Database = Convert.ToString(Value);
					break;
				case 39:
					Port = Convert.ToInt32(Value);
					break;
				case 1002:
					ConnectionTimeout = Convert.ToInt32(Value);
					break;
				case 2001:
					Schema = Convert.ToString(Value);
					break;
				case 2002:
					FunctionPath = Convert.ToString(Value);
					break;
				default:
					{
						Result = base.SetProp(Prop, Value);
						break;
					}

			}

			return Result;
		}

		//====================================================================
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public class DB2ConnectionParametersClass : Devart.Dac.TCRConnectionParameters.ConnectionParametersClass
		{
			public static DB2ConnectionParametersClass SharedInstance;

			public DB2ConnectionParametersClass() : base()
			{
				this.FInstanceTypeHandle = typeof(TDB2ConnectionParameters).TypeHandle;
				this.FClassParent = Devart.Dac.TCRConnectionParameters.ConnectionParametersClass.Instance;
			}

			static DB2ConnectionParametersClass()
			{
				SharedInstance = new TDB2ConnectionParameters.DB2ConnectionParametersClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDB2ConnectionParameters).TypeHandle);
			}

			public override object CreateInstance()
			{
				object Result;
				Result = new Devart.DB2Dac.TDB2ConnectionParameters();
				return Result;
			}
		}
	}
}
