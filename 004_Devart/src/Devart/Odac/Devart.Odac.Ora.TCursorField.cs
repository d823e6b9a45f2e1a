/*
 * Oracle cursor field that returns its inherited cursor as TOraCursor, plus a nested factory that
 * builds such fields for an owner; the static constructors run the Ora unit's and the field's
 * static setup first.
 */
namespace Devart.Odac {
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Borland.Vcl;
using Borland.Delphi;

[global::Borland.Delphi.TUnitName("Devart.Odac.Ora")]
public class TCursorField : Devart.Dac.TDACursorField {
	
	internal TOraCursor GetAsCursor() {
		// The "as" gives null when the stored cursor is not a TOraCursor, so callers get null
		// instead of a cast exception.
		return (Devart.Odac.TOraCursor)(base.AsCursor as Devart.Odac.TOraCursor);
	}
	
	// properties 
	[Browsable(false)]
	public TOraCursor AsCursor {
		get {
			return GetAsCursor();
		}
	}
	
	public TCursorField(Component Owner) : base(Owner) {
	}
	
	static TCursorField() {
		RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.Ora).TypeHandle);
	}
	
	[ComVisible(false)]
	[CLSCompliant(false)]
	public class CursorFieldFactory : Devart.Dac.TDACursorField.CursorFieldFactory {
	    /// <summary>
	    /// Hides the base factory's Instance, so code going through this class gets the Ora
	    /// factory.
	    /// </summary>
	    public static new CursorFieldFactory Instance;
		
		public CursorFieldFactory() {
			FInstanceTypeHandle = typeof(TCursorField).TypeHandle;
			FClassParent = Devart.Dac.TDACursorField.CursorFieldFactory.CursorFieldClassRef;
		}
		
		static CursorFieldFactory() {
			Instance = new TCursorField.CursorFieldFactory();
			// Instance is already set when the field's static constructor runs.
			RuntimeHelpers.RunClassConstructor(typeof(TCursorField).TypeHandle);
		}
		
		public override object CreateInstance(Component Owner) {
			return new TCursorField(Owner);
		}
		
	}
	
}
}
