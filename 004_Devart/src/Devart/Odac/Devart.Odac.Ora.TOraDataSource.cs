namespace Devart.Odac {
	[Borland.Delphi.TUnitNameAttribute("Devart.Odac.Ora")]
	public class TOraDataSource : Devart.Dac.TCRDataSource {
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class cix : Devart.Dac.TCRDataSource.avd {
			/// <summary>
			/// Ties this descriptor to TOraDataSource by its type handle and links it to the parent
			/// descriptor held in eww.
			/// </summary>
			public cix() {
				FInstanceTypeHandle = typeof(TOraDataSource).TypeHandle;
				FClassParent = Devart.Dac.TCRDataSource.avd.eww;
			}
			/// <summary>
			/// Stores a shared instance in gkr, then forces TOraDataSource's static constructor to
			/// run.
			/// </summary>
			static cix() {
				gkr = new TOraDataSource.cix();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOraDataSource).TypeHandle);
			}
			/// <summary>
			/// Builds a new TOraDataSource for the given owner.
			/// </summary>
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component Owner) {
				object tempVar = new TOraDataSource(Owner);
				return tempVar;
			}
		}
		/// <summary>
		/// Ensures the Ora unit's class constructor has run before any TOraDataSource is created.
		/// </summary>
		static TOraDataSource() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.Ora).TypeHandle);
		}
		public TOraDataSource(System.ComponentModel.Component Owner)
			: base(Owner) {
		}
	}
}
