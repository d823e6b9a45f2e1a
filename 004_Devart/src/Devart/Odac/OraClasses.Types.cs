// Types of the OraClasses unit that its callers use and no file declared: the OCI connection,
// the cursor, number, interval and file values, and the enumerations beside them.
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Devart.Dac;

namespace Devart.Odac
{
	public enum TLobType : byte
	{
		ltBlob,
		ltClob,
		ltNClob
	}

	public enum TNlsParamType : byte
	{
		nlsDateFormat,
		nlsTimeStampFormat,
		nlsTimeStampTZFormat
	}

	/// <summary>
	/// Which Oracle home a session uses: ohDefault, or ordinal i + 1 for the i-th home OraCall
	/// detected (TOraSession.GetHome/SetHome).
	/// </summary>
	public enum TOracleHome : byte
	{
		ohDefault
	}

	/// <summary>The OCI interface version a connection calls through (None until detected).</summary>
	public enum OciCallStyle : byte
	{
		None,
		OCI73,
		OCI80
	}

	/// <summary>A connection to an Oracle server through the OCI client library.</summary>
	[TUnitName("Devart.Odac.OraClasses")]
	public partial class TOCIConnection : TCRConnection
	{
		public override TCRCommand.CommandClass GetCommandClass()
		{
			return TOCICommand.OciCommandFactory.Instance;
		}

		public override void Disconnect()
		{
			FConnected = false;
		}
	}

	/// <summary>A cursor an Oracle statement or parameter returns (REF CURSOR).</summary>
	[TUnitName("Devart.Odac.OraClasses")]
	public partial class TOraCursor : TCRCursor
	{
	}

	/// <summary>An Oracle NUMBER value held in its OCI form.</summary>
	[TUnitName("Devart.Odac.OraClasses")]
	public partial class TOraNumber : TSharedObject
	{
		protected internal OCINumber FValue;
	}

	/// <summary>An Oracle INTERVAL value.</summary>
	[TUnitName("Devart.Odac.OraClasses")]
	public partial class TOraInterval : TSharedObject
	{
		protected internal ushort FDataType;

		public TOraInterval(ushort DataType)
		{
			FDataType = DataType;
		}
	}

	/// <summary>An Oracle BFILE or CFILE: a large object read from a server file.</summary>
	[TUnitName("Devart.Odac.OraClasses")]
	public partial class TOraFile : TOraLob
	{
		public TOraFile(IntPtr ASvcCtx) : base(ASvcCtx)
		{
		}
	}
}
