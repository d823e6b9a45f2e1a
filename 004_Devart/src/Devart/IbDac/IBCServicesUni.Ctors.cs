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

		// KeyGenerator's next value (GEN_ID by GeneratorStep) goes into the key field's record: when
		// the row is appended under gmInsert, before its INSERT under gmPost (a key set stays).
		private void GetGeneratorNextVal()
		{
			TCustomIBCDataSetService Service = (TCustomIBCDataSetService)FDataSetService;
			CheckUpdateQuery(TStatementType.stCustom);
			TCustomDADataSet Query = (TCustomDADataSet)FUpdateQuery;
			Query.SQL.Text = "SELECT GEN_ID(" + Service.FKeyGenerator + ", CAST(:STEP AS INTEGER)) FROM RDB$DATABASE";
			Query.Params[0].AsInteger = Service.FGeneratorStep;
			Query.Open();
			FDataSet.Data.PutFieldAsVariant(FDataSet.GetFieldDesc(Service.KeyGeneratorField).FieldNo, FDataSet.GetNewRecBuf(), Query.Fields[0].Value, false);
			Query.Close();
		}

		protected internal override void PrepareAppend()
		{
			if (FDataSetService.KeyGeneratorField != null && ((TCustomIBCDataSetService)FDataSetService).FGeneratorMode == _TGeneratorMode._gmInsert)
				GetGeneratorNextVal();
		}

		protected internal override bool PerformAppend()
		{
			if (FDataSetService.KeyGeneratorField != null && ((TCustomIBCDataSetService)FDataSetService).FGeneratorMode == _TGeneratorMode._gmPost && FDataSetService.KeyGeneratorField.IsNull)
				GetGeneratorNextVal();
			return base.PerformAppend();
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
		public TIBCFieldDesc() : this(TGDSRecordSet.GDSRecordSetClass.Instance)
		{
		}
	}
}
