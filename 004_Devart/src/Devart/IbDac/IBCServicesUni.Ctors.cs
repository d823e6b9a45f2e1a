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

		// Firebird's FOR UPDATE takes no lock: WITH LOCK locks the row the select reads.
		protected internal override void GenerateLockSQL(TKeyAndDataFields KeyAndDataFields, int Index = -1)
		{
			base.GenerateLockSQL(KeyAndDataFields, Index);
			FFooterSB.Append(" WITH LOCK");
		}
	}

	public abstract partial class TCustomIBCScriptProcessor
	{
		protected TCustomIBCScriptProcessor(TDAScript Owner) : base(Owner)
		{
		}

		// What a script's SET AUTODDL, CONNECT, SET NAMES, SET SQL DIALECT, CREATE DATABASE and DROP
		// DATABASE set on the owner's connection; the components' processors write them, and
		// ExecuteStatement (IBCScriptProcessorUni.cs) calls them.
		protected internal abstract void SetAutoDDL(bool Value);
		protected internal abstract void SetDatabase(TCustomDAConnection Connection, string Value);
		protected internal abstract void SetRole(TCustomDAConnection Connection, string Value);
		protected internal abstract void SetCharset(TCustomDAConnection Connection, string Value);
		protected internal abstract void SetSQLDialect(TCustomDAConnection Connection, int Value);
		protected internal abstract void CreateDatabase(TCustomDAConnection Connection, string Params);
		protected internal abstract void DropDatabase(TCustomDAConnection Connection);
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
