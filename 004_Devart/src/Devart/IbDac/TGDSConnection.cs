using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Devart.Dac;
using Devart.IbDac.Units;

namespace Devart.IbDac
{
	/// <summary>A connection of the client library: the database handle that isc_attach_database gives.</summary>
	public partial class TGDSConnection
	{
		protected internal TGDS FGDS;

		public override TCRCommand.CommandClass GetCommandClass()
		{
			return TGDSCommand.CommandClassInfo.Instance;
		}

		public override void Disconnect()
		{
		}
	}

	public partial class TGDSTransaction
	{
	}

	public partial class TGDSDatabaseInfo
	{
		public virtual void Dispose()
		{
		}
	}

	public partial class EIBCError
	{
		public virtual void Dispose()
		{
		}
	}

	/// <summary>Waits for the database's events (POST_EVENT) and hands them to its OnEvent.</summary>
	[TUnitName("Devart.IbDac.IBCClassesUni")]
	public partial class TGDSAlerter : TCRAlerter
	{
	}
}
