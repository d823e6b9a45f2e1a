// The OraError unit: the exception an Oracle call raises.
using System;
using Borland.Delphi;
using Devart.Dac;

namespace Devart.Odac
{
	[TUnitName("Devart.Odac.OraError")]
	public partial class EOraError : EDAError
	{
		/// <summary>
		/// Component is kept only when it is a System.ComponentModel.Component; any other object
		/// leaves FComponent null.
		/// </summary>
		public EOraError(int ErrorCode, string Msg, object Component = null) : base(ErrorCode, Msg)
		{
			FComponent = Component as System.ComponentModel.Component;
		}
	}
}

namespace Devart.Odac.Units
{
	[TUnitName("Devart.Odac.OraError")]
	public sealed partial class OraError
	{
		public static void RaiseError(string Msg)
		{
			// Always raises with error code 0 and no component.
			throw new EOraError(0, Msg);
		}
	}
}
