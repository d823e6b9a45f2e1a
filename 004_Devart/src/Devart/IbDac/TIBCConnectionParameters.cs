/*
 * Holds database, protocol, port, charset, SQL dialect, Unicode flag, role and an extra parameter
 * list on top of the shared connection parameters, so that they can be copied, compared, set by
 * numeric property id and rendered as text. AssignTo, Equals, SetProp and ConnectParamsToString
 * each also call the base version, so the inherited settings take part too. A nested factory
 * creates instances and names the base parameters factory as its parent.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Vcl.Units;
using Borland.Delphi;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.Dac.IbDacProvider;
namespace Devart.IbDac
{
	// -------------------------
	// TIBCConnectionParameters
	// -------------------------
	[TUnitNameAttribute("Devart.IbDac.IBCConnectionPoolUni")]
	public partial class TIBCConnectionParameters : Devart.Dac.TCRConnectionParameters
	{
		/// <summary>
		/// Copies the settings declared here only when Dest is of this type, then always lets the
		/// base copy its own. DBParams is filled through Assign, so Dest keeps its own list object
		/// and receives the entries.
		/// </summary>
		protected internal override void AssignTo(System.MarshalByRefObject Dest)
		{
			if (Dest is TIBCConnectionParameters)
			{
				(Dest as TIBCConnectionParameters).Database = Database;
				(Dest as TIBCConnectionParameters).Protocol = Protocol;
				(Dest as TIBCConnectionParameters).Port = Port;
				(Dest as TIBCConnectionParameters).DBParams.Assign(DBParams);
				(Dest as TIBCConnectionParameters).Charset = Charset;
				(Dest as TIBCConnectionParameters).SQLDialect = SQLDialect;
				(Dest as TIBCConnectionParameters).UseUnicode = UseUnicode;
				(Dest as TIBCConnectionParameters).Role = Role;
			}
			base.AssignTo(Dest);
		}

		/// <summary>
		/// Appends this type's settings to the base text as name=value entries, each ending in a
		/// carriage return. For example, Port "1234", Database "db" and dialect 3 add Port=1234,
		/// Protocol=&lt;enum name&gt;, Database=db and SQLDialect=3. The protocol is written by its
		/// enum name, not its number.
		/// </summary>
		protected internal override string ConnectParamsToString()
		{
			string ConnectParamsToString_result;
			ConnectParamsToString_result = base.ConnectParamsToString() + CRFunctions._Format((((("Port=%s\rProtocol=" + TypInfo.GetEnumName(typeof(_TIBCProtocol), (int)Protocol)) + "\r") + "Database=%s\rSQLDialect=%d\r")), new object[] { Port, Database, SQLDialect });
			return ConnectParamsToString_result;
		}

		public TIBCConnectionParameters() : base()
		{
			// The list is created here and freed in Dispose, so each instance owns its own
			// DBParams.
			DBParams = new TStringList();
		}

		public override void Dispose()
		{
			// Disposed_ makes a repeated call do nothing, so DBParams is freed at most once.
			if (!Disposed_)
			{
				DBParams.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}

		public override bool Equals(Devart.Dac.TCRConnectionParameters Obj)
		{
			bool Equals_result;
			TIBCConnectionParameters Param;
			// The base settings must match first. An Obj of another type is judged by the base
			// settings alone.
			Equals_result = base.Equals(Obj);
			if (Equals_result && (Obj is TIBCConnectionParameters))
			{
				Param = Obj as TIBCConnectionParameters;
				// Database, Port and Charset compare without regard to case. Role compares
				// ordinally, so case matters, and null counts as empty, which makes a null role
				// equal to "".
				Equals_result = (!(SysUtils.AnsiCompareText(Database, Param.Database) != 0) && (Protocol == Param.Protocol) && !(SysUtils.AnsiCompareText(Port, Param.Port) != 0) && !(SysUtils.AnsiCompareText(Charset, Param.Charset) != 0) && (SQLDialect == Param.SQLDialect) && (UseUnicode == Param.UseUnicode) && !(string.CompareOrdinal(Role ?? string.Empty, Param.Role ?? string.Empty) != 0) && Devart.IbDac.Units.IBCConnectionPoolUni.CompareParamLists(DBParams, Param.DBParams));
			}
			return Equals_result;
		}

		/// <summary>
		/// Returns true for the ids handled in the switch. Any other id goes to the base, and the
		/// base's result is returned.
		/// </summary>
		public override bool SetProp(int Prop, [In, Variant] object Value)
		{
			bool SetProp_result;
			bool IsNeedInvokeInherited;
			IsNeedInvokeInherited = true;
			switch (Prop)
			{
				case 38: Database = Convert.ToString(Value); break;
				case 39: Port = Convert.ToString(Value); break;
				case 1001: Charset = Convert.ToString(Value); break;
				case 1002: UseUnicode = Convert.ToBoolean(Value); break;
				case 1003: Role = Convert.ToString(Value); break;
				case 1005: SQLDialect = Convert.ToInt32(Value); break;
				// Value is unboxed, not converted, so a string or other unrelated type here throws
				// InvalidCastException.
				case 1024: Protocol = (Devart.Dac.IbDacProvider._TIBCProtocol)Value; break;
				default: IsNeedInvokeInherited = base.SetProp(Prop, Value); break;
			}
			SetProp_result = IsNeedInvokeInherited;
			return SetProp_result;
		}

		static TIBCConnectionParameters()
		{
			// Runs IBCConnectionPoolUni's class initializer first, so its static state is ready
			// before this type is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.IbDac.Units.IBCConnectionPoolUni).TypeHandle);
		}

		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public partial class ConnectionParametersFactory : Devart.Dac.TCRConnectionParameters.ConnectionParametersClass
		{
		    public static new ConnectionParametersFactory Instance;

			/// <summary>
			/// Creates the shared Instance, then forces the parameters type's initializer, which in
			/// turn runs IBCConnectionPoolUni's.
			/// </summary>
			static ConnectionParametersFactory()
			{
				Instance = new TIBCConnectionParameters.ConnectionParametersFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIBCConnectionParameters).TypeHandle);
			}

			public ConnectionParametersFactory() : base()
			{
				FInstanceTypeHandle = typeof(TIBCConnectionParameters).TypeHandle;
				// The parent is whatever the base factory's Instance holds when this constructor
				// runs.
				FClassParent = Devart.Dac.TCRConnectionParameters.ConnectionParametersClass.Instance;
			}

			public override object CreateInstance()
			{
				object CreateInstance_result;
				CreateInstance_result = new TIBCConnectionParameters();
				return CreateInstance_result;
			}
		}

	}

}
