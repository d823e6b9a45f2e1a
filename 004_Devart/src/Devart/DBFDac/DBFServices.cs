/*
 * Supplies dBase-specific identity handling to the ODBC dataset service: the service picks the
 * auto-increment field of the table being updated, and its updater fetches the new value with
 * SELECT @@IDENTITY.
 */
namespace Devart.DBFDac
{
	using Borland.Delphi;
	using Borland.Vcl;
	using Devart.Dac;
	using Devart.ODBCDac;
	using System;


	[Borland.Delphi.TUnitNameAttribute("Devart.DBFDac.DBFServicesUni")]
	public partial class TCustomDBFDataSetService : TCustomODBCDataSetService
	{
		protected internal override void CreateDataSetUpdater()
		{
			this.SetDataSetUpdater(new TCustomDBFDataSetUpdater(this));
		}

		/// <summary>
		/// Scans fields in order and returns the first auto-increment field belonging to
		/// UpdatingTableInfo, or null when none matches.
		/// </summary>
		protected internal override TCRFieldDesc DetectIdentityField()
		{
			TCRFieldDesc Result = default(TCRFieldDesc);
			TCRFieldDesc LField = default(TCRFieldDesc);
			int i = default(int);
			int LLast = default(int);
			TCRRecordSet LRecordSet = this.GetIRecordSet();
			int TempBounds = 0;
			LLast = LRecordSet.FieldCount - 1;
			for (i = TempBounds; i <= LLast; i += 1)
			{
				LField = LRecordSet.Fields[i] as TCRFieldDesc;
				if (LField.IsAutoIncrement && System.Object.Equals(LField.TableInfo, this.UpdatingTableInfo))
				{
					Result = LField;
					return Result;
				}
			}
			Result = null;
			return Result;
		}

		protected internal override bool IdentityFieldIsData()
		{
			bool Result = default(bool);
			Result = true;
			return Result;
		}

		public TCustomDBFDataSetService(TMemDataSet AOwner) : base(AOwner)
		{
		}
	}

	[Borland.Delphi.TUnitNameAttribute("Devart.DBFDac.DBFServicesUni")]
	public partial class TCustomDBFDataSetUpdater : TCustomODBCDataSetUpdater
	{
		protected internal override bool GetIdentityFieldValue([Borland.Vcl.Variant] out object Value)
		{
			bool Result = default(bool);
			// Always reports success; whatever SelectDbValue returns for the query is passed out
			// unchanged.
			Value = this.SelectDbValue("Get identity value", "SELECT @@IDENTITY");
			Result = true;
			return Result;
		}

		public TCustomDBFDataSetUpdater(TDataSetService AOwner) : base(AOwner)
		{
		}
	}

}
