// Types of the Oracle loader that TOCILoader uses and no file declared.
using System;

namespace Devart.Odac
{
	/// <summary>What a loader does after a row fails: _dpFail stops the load.</summary>
	public enum _TDPErrorAction : byte
	{
		_dpFail,
		_dpAbort,
		_dpIgnore
	}

	public delegate void _TDPErrorEvent(Exception E, int ErrorCode, int Row, ref _TDPErrorAction Action);
}
