/*
 * Registers TCustomODBCFieldTypeMap through a factory. The factory records the map type, links to
 * the base field type map factory, publishes its own Instance from its static constructor and
 * creates a new map on each CreateInstance.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Devart.Dac;

namespace Devart.ODBCDac
{
	[TUnitName("Devart.ODBCDac.ODBCServicesUni")]
	public partial class TCustomODBCFieldTypeMap : TDAFieldTypeMap
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class ODBCFieldTypeMapFactory : TDAFieldTypeMap.FieldTypeMapFactory
		{
			/// <summary>
			/// Declared with new, so TDAFieldTypeMap.FieldTypeMapFactory.Instance still names the
			/// parent used for FClassParent.
			/// </summary>
			public static new ODBCFieldTypeMapFactory Instance;
			public ODBCFieldTypeMapFactory()
			{
				this.FInstanceTypeHandle = typeof(TCustomODBCFieldTypeMap).TypeHandle;
				this.FClassParent = TDAFieldTypeMap.FieldTypeMapFactory.Instance;
			}

			static ODBCFieldTypeMapFactory()
			{
				ODBCFieldTypeMapFactory.Instance = new ODBCFieldTypeMapFactory();
				// This runs after Instance is assigned, so the map type's static constructor finds
				// the factory set.
				RuntimeHelpers.RunClassConstructor(typeof(TCustomODBCFieldTypeMap).TypeHandle);
			}

			public override object CreateInstance()
			{
				object result = new TCustomODBCFieldTypeMap();
				return result;
			}
		}
	}
}
