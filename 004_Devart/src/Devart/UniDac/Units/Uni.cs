using System;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using Devart.Dac;

namespace Devart.UniDac
{
	/// <summary>Returns the class of the connect dialog that connections show by default.</summary>
	public delegate __na21253d601aa31a4612b438b TConnectDialogClassProc();
}

namespace Devart.UniDac.Units
{
	/// <summary>
	/// Globals of the universal components: the default connect dialog and the checks and error
	/// wrapping that the components share.
	/// </summary>
	public sealed class Uni
	{
		public static TConnectDialogClassProc DefConnectDialogClassProc;

		static Uni()
		{
			DefConnectDialogClassProc = null;
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Db).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemData).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(UniConsts).TypeHandle);
		}

		/// <summary>
		/// Raises when ProviderName names no provider: "not defined" when it is empty, "invalid
		/// provider name" when no registered provider has that name.
		/// </summary>
		public static void CheckProviderName([System.Runtime.InteropServices.In] string ProviderName)
		{
			if ((ProviderName ?? "").Trim() == "")
				Borland.Vcl.Units.Db.DatabaseError(Borland.Delphi.Units.System.LoadResString(typeof(UniConsts), "Devart.UniDac.UniConsts:SProviderNotDefined"), null);
			if (UniProvider.UniProviders.GetProvider(ProviderName) == null)
				Borland.Vcl.Units.Db.DatabaseError(string.Format(Borland.Delphi.Units.System.LoadResString(typeof(UniConsts), "Devart.UniDac.UniConsts:SInvalidProviderName"), ProviderName), null);
		}

		/// <summary>
		/// Re-raises an error of a provider's engine: an EDAError as an EUniError (the universal
		/// layer's type, with the original as its inner error), anything else unchanged.
		/// </summary>
		public static void HandleInternalError(Exception E)
		{
			if (E is EDAError && !(E is EUniError))
				throw new EUniError((EDAError)E);
			System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(E).Throw();
		}
	}
}
