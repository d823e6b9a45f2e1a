using Borland.Delphi;
using Devart.Dac;

namespace Devart.IbDac
{
	// The constructors that the class references of these IbDac classes call; each hands its owner to the Dac base.
	public partial class TCustomIBCDataSetUpdater
	{
		public TCustomIBCDataSetUpdater(TDataSetService AOwner) : base(AOwner)
		{
		}
	}

	public partial class TCustomIBCSQLGenerator
	{
		public TCustomIBCSQLGenerator(TDADataSetService AOwner) : base(AOwner)
		{
		}
	}

	public abstract partial class TCustomIBCScriptProcessor
	{
		protected TCustomIBCScriptProcessor(TDAScript Owner) : base(Owner)
		{
		}
	}

	public partial class TCustomIBCDumpProcessor
	{
		public TCustomIBCDumpProcessor(TDADump Owner) : base(Owner)
		{
		}
	}

	public partial class TIBCFieldDesc
	{
		public TIBCFieldDesc() : this(TGDSRecordSet.IFieldTypes.Instance)
		{
		}
	}
}
