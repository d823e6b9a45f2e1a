/*
 * Binds data-type mapping rules to a connection. Data type numbers and field type tables come from
 * the connection's field type map class. Each new rule is checked against the database type table
 * and then by the base field check. Any change to the rules disconnects the connection. A nested
 * class reference keeps a singleton Instance, links to its parent class reference and creates rule
 * sets for a given connection.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Borland.Vcl;
using Borland.Delphi;
using Borland.Vcl.Units;
using Devart.Dac.Units;
using Devart.Dac;

namespace Devart.Dac
{
	[TUnitNameAttribute("Devart.Dac.DBAccess")]
	public partial class TDAConnectionMapRules : TDAMapRules
	{
		protected internal override ushort GetDataType(TFieldType FieldType)
		{
			ushort result = (ushort)FConnection.GetFieldTypeMapClass().GetDataType(FieldType);
			return result;
		}
		
		protected internal override TFieldTypeInfos GetFieldTypeInfos()
		{
			TFieldTypeInfos result = FConnection.GetFieldTypeMapClass().GetFieldTypeInfos();
			return result;
		}
		
		protected internal override void Validate(string FieldName, ushort DBType, int DBLengthMin, int DBLengthMax, int DBScaleMin, int DBScaleMax, TFieldType FieldType, int FieldLength, int FieldScale)
		{
			// The last argument is true only when the rule has no field name, which tells the
			// database type table whether this is a type-based rule. This check runs before the
			// field side is checked in the base class.
			CRDataTypeMap.DBTypeInfos.Validate(DBType, DBLengthMin, DBLengthMax, DBScaleMin, DBScaleMax, FieldName == "");
			base.Validate(FieldName, DBType, DBLengthMin, DBLengthMax, DBScaleMin, DBScaleMax, FieldType, FieldLength, FieldScale);
		}
		
		protected internal override void DoRulesChanged()
		{
			// Rule changes routed through Update or AssignTo end here, so the connection is
			// dropped rather than kept open under the old mappings.
			FConnection.Disconnect();
		}
		
		public TDAConnectionMapRules(TCustomDAConnection Connection)
		{
			FConnection = Connection;
		}
		
		[Browsable(false)]
		public TCustomDAConnection Connection
		{
			get
			{
				TCustomDAConnection result = FConnection;
				return result;
			}
		}
		
		static TDAConnectionMapRules()
		{
			RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Dac.Units.DBAccess).TypeHandle);
		}
		
		[System.CLSCompliantAttribute(false), System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public partial class TDAConnectionMapRulesClass : TDAMapRules.TDAMapRulesClass
		{
			/// <summary>
			/// Records the instance type and points at the parent class reference, so the class
			/// chain can be walked upward from here.
			/// </summary>
			public TDAConnectionMapRulesClass() : base()
			{
				FInstanceTypeHandle = typeof(TDAConnectionMapRules).TypeHandle;
				FClassParent = TDAMapRules.TDAMapRulesClass.Instance;
			}
			
			static TDAConnectionMapRulesClass()
			{
				// Builds the singleton Instance first and only then forces the rule class's own
				// static constructor to run.
				Instance = new TDAConnectionMapRules.TDAConnectionMapRulesClass();
				RuntimeHelpers.RunClassConstructor(typeof(TDAConnectionMapRules).TypeHandle);
			}
			
			public override object Create(TCustomDAConnection Connection)
			{
				object result = new TDAConnectionMapRules(Connection);
				return result;
			}
		}
	}
}
