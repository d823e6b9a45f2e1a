/*
 * Declares a data source component derived from TCRDataSource, plus a nested metadata class that
 * records the component's type handle and parent and creates components for a given owner.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Devart.Dac;

namespace Devart.Odac {
	[TUnitNameAttribute("Devart.Odac.Ora")]
	public class TOraDataSource : TCRDataSource {
		static TOraDataSource() {
			// Forces the Units.Ora class constructor to run before this type is used.
			RuntimeHelpers.RunClassConstructor(typeof(Units.Ora).TypeHandle);
		}
		public TOraDataSource(Component Owner) : base(Owner) {}
		#region Metadata
		[System.CLSCompliantAttribute(false)]
		[ComVisibleAttribute(false)]
public class MetaTOraDataSource : Devart.Dac.TCRDataSource.azc {
    public MetaTOraDataSource() {
      this.FInstanceTypeHandle = typeof(TOraDataSource).TypeHandle;
      this.FClassParent = Devart.Dac.TCRDataSource.azc.fat;
    }
		static MetaTOraDataSource() {
			// Keeps one shared metadata instance in ghx, then makes sure the component's own
			// static constructor has run.
			ghx = new MetaTOraDataSource();
			RuntimeHelpers.RunClassConstructor(typeof(TOraDataSource).TypeHandle);
		}
    /// <summary>
    /// Creates a new component with the given owner.
    /// </summary>
    public override object __n44d8890f883820620ec58307(Component Owner) {
      object Result = new TOraDataSource(Owner);
      return Result;
    }
	}
		#endregion
	}
}
