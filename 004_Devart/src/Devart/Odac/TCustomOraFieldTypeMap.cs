/*
 * Declares an empty subclass of the shared field type map; its only behaviour is forcing the
 * services unit's class constructor to run before this type is first used.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using Devart.Dac;

namespace Devart.Odac {
	[TUnitName("Devart.Odac.OraServices")]
	public partial class TCustomOraFieldTypeMap : Devart.Dac.TDAFieldTypeMap {
		#region Constructors
		public TCustomOraFieldTypeMap() {
		}
		#endregion
		#region Initialization
		static TCustomOraFieldTypeMap() { RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraServices).TypeHandle); }
		#endregion
	}
}
