/*
 * Holds the ODBC-specific connection settings, a DSN type and a connection timeout, on top of the
 * shared connection parameters, and extends copying, comparison and property setting to cover
 * them. A nested class object creates instances and points to the base parameters' class object as
 * its parent. AssignTo, Equals and SetProp each run the base logic first, or for unknown property
 * IDs, and then deal with the two added fields.
 */
namespace Devart.ODBCDac
{
	using Borland.Delphi;
	using Borland.Delphi.System;
	using Borland.Vcl;
	using Devart.Dac;
	using System;
	using System.Runtime.InteropServices;
	
	[TUnitName("Devart.ODBCDac.ODBCConnectionPoolUni")]
	public class TODBCConnectionParameters : Devart.Dac.TCRConnectionParameters
	{
		public TDSNType DSNType;
		public int ConnectionTimeout;

		[CLSCompliant(false), ComVisible(false)]
		public class ODBCConnectionParametersClass : Devart.Dac.TCRConnectionParameters.ConnectionParametersClass
		{
			public static ODBCConnectionParametersClass SharedInstance;
			
			public override object CreateInstance()
			{
				object Result = new Devart.ODBCDac.TODBCConnectionParameters();
				return Result;
			}
			
			public ODBCConnectionParametersClass() : base()
			{
				FInstanceTypeHandle = typeof(Devart.ODBCDac.TODBCConnectionParameters).TypeHandle;
				this.FClassParent = Devart.Dac.TCRConnectionParameters.ConnectionParametersClass.Instance;
			}
			
			/// <summary>
			/// Creating SharedInstance also forces the outer type's static constructor to run,
			/// which in turn runs the ODBCConnectionPoolUni unit's static constructor.
			/// </summary>
			static ODBCConnectionParametersClass()
			{
				SharedInstance = new Devart.ODBCDac.TODBCConnectionParameters.ODBCConnectionParametersClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.TODBCConnectionParameters).TypeHandle);
			}
		}
		
		/// <summary>
		/// The base call copies the shared fields. The two ODBC fields are copied only when Dest is
		/// also a TODBCConnectionParameters, so any other target receives just the base fields.
		/// </summary>
		protected internal override void AssignTo(MarshalByRefObject Dest)
		{
			base.AssignTo(Dest);
			if (Dest is Devart.ODBCDac.TODBCConnectionParameters)
			{
				((Devart.ODBCDac.TODBCConnectionParameters)(Dest)).DSNType = this.DSNType;
				((Devart.ODBCDac.TODBCConnectionParameters)(Dest)).ConnectionTimeout = this.ConnectionTimeout;
			}
		}
		
		/// <summary>
		/// If Obj is not ODBC parameters, the base result stands alone. Otherwise a base match also
		/// needs equal DSNType and ConnectionTimeout values.
		/// </summary>
		public override bool Equals(Devart.Dac.TCRConnectionParameters Obj)
		{
			bool Result = base.Equals(Obj);
			if (Result && (Obj is Devart.ODBCDac.TODBCConnectionParameters))
			{
				Devart.ODBCDac.TODBCConnectionParameters ODBCObj = ((Devart.ODBCDac.TODBCConnectionParameters)(Obj));
				Result = (this.DSNType == ODBCObj.DSNType) && (this.ConnectionTimeout == ODBCObj.ConnectionTimeout);
			}
			return Result;
		}
		
		/// <summary>
		/// IDs 1002 and 1004 are handled here and return true. Any other ID goes to the base, whose
		/// result is returned. For example, SetProp(1002, "30") sets ConnectionTimeout to 30
		/// through Convert.ToInt32.
		/// </summary>
		public override bool SetProp(int Prop, [In] [Variant] object Value)
		{
			bool Result = true;
			switch (Prop)
			{
				case 1002:
				{
					this.ConnectionTimeout = Convert.ToInt32(Value);
					break;
				}
				case 1004:
				{
					// This is an unboxing cast, not a conversion, so Value must hold a TDSNType; a
					// string such as "1" throws InvalidCastException.
					this.DSNType = (Devart.ODBCDac.TDSNType)Value;
					break;
				}
				default:
				{
					Result = base.SetProp(Prop, Value);
					break;
				}
			}
			return Result;
		}

		/// <summary>
		/// Makes sure the ODBCConnectionPoolUni unit's static constructor has run before this type
		/// is used.
		/// </summary>
		static TODBCConnectionParameters()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCConnectionPoolUni).TypeHandle);
		}

		public TODBCConnectionParameters()
			: base()
		{
		}
	}
}
