// Types of the OraConnectionPool unit that its callers use and no file declared.
using Borland.Delphi;
using Devart.Dac;

namespace Devart.Odac
{
	public enum TOraPoolingType : byte
	{
		optLocal,
		optOCI,
		optMTS
	}

	/// <summary>The pool kept by this process (TOraPoolingType.optLocal).</summary>
	[TUnitName("Devart.Odac.OraConnectionPool")]
	public partial class TOraLocalConnectionPool : TCRLocalConnectionPool
	{
		public TOraLocalConnectionPool(TCRConnectionPoolManager Manager, TCRConnectionParameters ConnectionParameters)
			: base(Manager, ConnectionParameters)
		{
		}
	}

	/// <summary>The pool for TOraPoolingType.optOCI; connections are kept as the local pool keeps them.</summary>
	[TUnitName("Devart.Odac.OraConnectionPool")]
	public partial class TOraOCIConnectionPool : TCRLocalConnectionPool
	{
		public TOraOCIConnectionPool(TCRConnectionPoolManager Manager, TCRConnectionParameters ConnectionParameters)
			: base(Manager, ConnectionParameters)
		{
		}
	}

	/// <summary>The pool for TOraPoolingType.optMTS; connections are kept as the local pool keeps them.</summary>
	[TUnitName("Devart.Odac.OraConnectionPool")]
	public partial class TOraMTSConnectionPool : TCRLocalConnectionPool
	{
		public TOraMTSConnectionPool(TCRConnectionPoolManager Manager, TCRConnectionParameters ConnectionParameters)
			: base(Manager, ConnectionParameters)
		{
		}
	}
}
