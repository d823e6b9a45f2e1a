using System.Text;
using Devart.Dac;

namespace Devart.Sdac
{
	public partial class TCustomMSDataSetUpdater
	{
		public TCustomMSDataSetUpdater(TDataSetService AOwner) : base(AOwner)
		{
		}
	}

	public partial class TCustomMSSQLGenerator
	{
		public TCustomMSSQLGenerator(TDADataSetService AOwner) : base(AOwner)
		{
		}

		/// <summary>
		/// The select of a FILESTREAM column's path and of the transaction's FILESTREAM context for
		/// the current row, found by its key fields (their old values as parameters).
		/// </summary>
		public string GenerateSelectFilestreamContextSQL(string FieldName, TKeyAndDataFields KeyAndDataFields, TDAParams Params)
		{
			FParams = Params;
			StringBuilder Conditions = new StringBuilder();
			GenerateConditions(Conditions, TStatementType.stCustom, false, KeyAndDataFields);
			return "SELECT " + SQLInfo().NormalizeName(FieldName, false, false) + ".PathName(), GET_FILESTREAM_TRANSACTION_CONTEXT() FROM " + TableName() + " WHERE " + Conditions;
		}
	}

	public partial class TMSScriptProcessor
	{
		public TMSScriptProcessor(TDAScript Owner) : base(Owner)
		{
		}
	}

	public partial class TCustomMSDumpProcessor
	{
		public TCustomMSDumpProcessor(TDADump Owner) : base(Owner)
		{
		}
	}
}
