namespace Devart.IbDac
{
	using System;
	using System.Runtime.CompilerServices;
	using Borland.Delphi;
	
	
	[TUnitName("Devart.IbDac.IBCClassesUni")]
	public partial class TGDSMetaData : Devart.Dac.TCRMetaData
	{
		#region TGDSMetaData.GdsMetaDataClassInfo
		
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public partial class GdsMetaDataClassInfo : Devart.Dac.TCRMetaData.MetaDataFactory
		{
		    public static new GdsMetaDataClassInfo Prototype;

			/// <summary>
			/// Class reference for TGDSMetaData. The instance constructor records the created type
			/// and links to the parent factory, so class-level lookups can walk up to TCRMetaData.
			/// </summary>
			public GdsMetaDataClassInfo()
			{
				this.FInstanceTypeHandle = typeof(TGDSMetaData).TypeHandle;
				this.FClassParent = Devart.Dac.TCRMetaData.MetaDataFactory.Prototype;
			}
			
			// Constructors
			static GdsMetaDataClassInfo()
			{
				// The singleton is assigned before TGDSMetaData's own static constructor is forced
				// to run, so that constructor can already see Instance.
				Devart.IbDac.TGDSMetaData.GdsMetaDataClassInfo.Prototype = new Devart.IbDac.TGDSMetaData.GdsMetaDataClassInfo();
				RuntimeHelpers.RunClassConstructor((typeof(TGDSMetaData)).TypeHandle);
			}
			
			/// <summary>
			/// Each call returns a new TGDSMetaData, never a cached one.
			/// </summary>
			public override object CreateInstance()
			{
				object Result = new TGDSMetaData();
				return Result;
			}
		}
		
		#endregion

		protected internal override Devart.Dac.TCRRecordSet CreateRecordSet()
		{
			return new TGDSRecordSet();
		}

		/// <summary>
		/// Tables and views of the database, read from RDB$RELATIONS (system relations aside);
		/// TABLE_TYPE=TABLE keeps the tables only. InterBase has no catalog or schema: both are NULL.
		/// </summary>
		protected internal override Devart.Dac.TData GetTables(Borland.Vcl.TStrings Restrictions)
		{
			string Type = Restrictions.get_Values("TABLE_TYPE").Trim().ToUpperInvariant();
			FRecordSet.SetSQL("SELECT CAST(NULL AS VARCHAR(1)) AS TABLE_CATALOG, CAST(NULL AS VARCHAR(1)) AS TABLE_SCHEMA, CAST(TRIM(RDB$RELATION_NAME) AS VARCHAR(63)) AS TABLE_NAME,"
				+ " CAST(CASE WHEN RDB$VIEW_BLR IS NULL THEN 'TABLE' ELSE 'VIEW' END AS VARCHAR(5)) AS TABLE_TYPE FROM RDB$RELATIONS WHERE COALESCE(RDB$SYSTEM_FLAG, 0) = 0"
				+ (Type == "TABLE" ? " AND RDB$VIEW_BLR IS NULL" : Type == "VIEW" ? " AND RDB$VIEW_BLR IS NOT NULL" : "") + " ORDER BY 3");
			FRecordSet.Open();
			return FRecordSet;
		}
	}
}
