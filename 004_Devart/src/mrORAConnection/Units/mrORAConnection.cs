/*
 * Ensures the Oracle access units and the application's model, table and connection units are
 * initialized, then turns on the OCIUnicode flag in OraCall. The work happens in the static
 * constructor, which the runtime runs before the first access to any static member of
 * mrORAConnection.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;

namespace mrORAConnection.Units
{
	public sealed class mrORAConnection
	{
		// Constructors
		static mrORAConnection() 
		{
			// Forces each listed class constructor in order if it has not run yet, including
			// OraCall's before the flag is written.
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Db).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.Ora).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraSmart).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrChamp.Units.mrChamp).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrConnection.Units.mrConnection).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrModele.Units.mrModele).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrTable.Units.mrTable).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraCall).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrChampBI.Units.mrChampBI).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrCommun.Units.mrCommun).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrConnexion.Units.mrConnexion).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrResourceString.Units.mrResourceString).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrComponent.Units.mrComponent).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemDS).TypeHandle);
			// Runs after OraCall's class constructor, so an initial value set there cannot
			// overwrite the flag afterwards.
			EnableOciUnicode();
		}
		public static void EnableOciUnicode() 
		{
			// OCIUnicode is a static field, so this setting is process-wide and seen by every
			// later reader of OraCall.
			Devart.Odac.Units.OraCall.OCIUnicode = true;
		}
	}
}
