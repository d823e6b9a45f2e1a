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
		/// TABLE_TYPE=TABLE keeps the tables only, TABLE_NAME one of them. InterBase has no catalog
		/// or schema: both are NULL.
		/// </summary>
		protected internal override Devart.Dac.TData GetTables(Borland.Vcl.TStrings Restrictions)
		{
			string Type = Restrictions.get_Values("TABLE_TYPE").Trim().ToUpperInvariant();
			System.Collections.Generic.List<string> Values = new System.Collections.Generic.List<string>();
			return OpenSQL("SELECT CAST(NULL AS VARCHAR(1)) AS TABLE_CATALOG, CAST(NULL AS VARCHAR(1)) AS TABLE_SCHEMA, CAST(TRIM(RDB$RELATION_NAME) AS VARCHAR(63)) AS TABLE_NAME,"
				+ " CAST(CASE WHEN RDB$VIEW_BLR IS NULL THEN 'TABLE' ELSE 'VIEW' END AS VARCHAR(5)) AS TABLE_TYPE FROM RDB$RELATIONS WHERE COALESCE(RDB$SYSTEM_FLAG, 0) = 0"
				+ (Type == "TABLE" ? " AND RDB$VIEW_BLR IS NULL" : Type == "VIEW" ? " AND RDB$VIEW_BLR IS NOT NULL" : "")
				+ AndParam("RDB$RELATION_NAME", "TABLE_NAME", Restrictions.get_Values("TABLE_NAME").Trim(), Values) + " ORDER BY 3", Values);
		}

		/// <summary>
		/// Columns of the tables (TABLE_NAME: of one table; COLUMN_NAME: one column), read from
		/// RDB$RELATION_FIELDS and their domains; DATA_TYPE is the domain's RDB$FIELD_TYPE, NULLABLE
		/// 0 for a NOT NULL column, DEFAULT_VALUE the default's text without its DEFAULT keyword.
		/// </summary>
		protected internal override Devart.Dac.TData GetColumns(Borland.Vcl.TStrings Restrictions)
		{
			System.Collections.Generic.List<string> Values = new System.Collections.Generic.List<string>();
			return OpenSQL("SELECT CAST(NULL AS VARCHAR(1)) AS TABLE_CATALOG, CAST(NULL AS VARCHAR(1)) AS TABLE_SCHEMA, CAST(TRIM(rf.RDB$RELATION_NAME) AS VARCHAR(63)) AS TABLE_NAME,"
				+ " CAST(TRIM(rf.RDB$FIELD_NAME) AS VARCHAR(63)) AS COLUMN_NAME, rf.RDB$FIELD_POSITION + 1 AS \"POSITION\", f.RDB$FIELD_TYPE AS DATA_TYPE,"
				+ " COALESCE(f.RDB$CHARACTER_LENGTH, f.RDB$FIELD_LENGTH) AS DATA_LENGTH, f.RDB$FIELD_PRECISION AS DATA_PRECISION, -f.RDB$FIELD_SCALE AS DATA_SCALE,"
				+ " CASE WHEN COALESCE(rf.RDB$NULL_FLAG, f.RDB$NULL_FLAG, 0) = 0 THEN 1 ELSE 0 END AS NULLABLE,"
				+ " CAST(TRIM(SUBSTRING(COALESCE(rf.RDB$DEFAULT_SOURCE, f.RDB$DEFAULT_SOURCE) FROM 8)) AS VARCHAR(1000)) AS DEFAULT_VALUE"
				+ " FROM RDB$RELATION_FIELDS rf JOIN RDB$FIELDS f ON f.RDB$FIELD_NAME = rf.RDB$FIELD_SOURCE"
				+ " JOIN RDB$RELATIONS r ON r.RDB$RELATION_NAME = rf.RDB$RELATION_NAME WHERE COALESCE(r.RDB$SYSTEM_FLAG, 0) = 0"
				+ AndParam("rf.RDB$RELATION_NAME", "TABLE_NAME", Restrictions.get_Values("TABLE_NAME").Trim(), Values)
				+ AndParam("rf.RDB$FIELD_NAME", "COLUMN_NAME", Restrictions.get_Values("COLUMN_NAME").Trim(), Values) + " ORDER BY 3, 5", Values);
		}

		/// <summary>
		/// PRIMARY KEY, UNIQUE, FOREIGN KEY and CHECK constraints of the tables, from
		/// RDB$RELATION_CONSTRAINTS, with the index each one rests on (INDEX_NAME).
		/// </summary>
		protected internal override Devart.Dac.TData GetConstraints(Borland.Vcl.TStrings Restrictions)
		{
			System.Collections.Generic.List<string> Values = new System.Collections.Generic.List<string>();
			return OpenSQL("SELECT CAST(NULL AS VARCHAR(1)) AS TABLE_CATALOG, CAST(NULL AS VARCHAR(1)) AS TABLE_SCHEMA, CAST(TRIM(RDB$RELATION_NAME) AS VARCHAR(63)) AS TABLE_NAME,"
				+ " CAST(TRIM(RDB$CONSTRAINT_NAME) AS VARCHAR(63)) AS CONSTRAINT_NAME, CAST(TRIM(RDB$CONSTRAINT_TYPE) AS VARCHAR(11)) AS CONSTRAINT_TYPE,"
				+ " CAST(TRIM(RDB$INDEX_NAME) AS VARCHAR(63)) AS INDEX_NAME FROM RDB$RELATION_CONSTRAINTS WHERE RDB$CONSTRAINT_TYPE <> 'NOT NULL'"
				+ AndParam("RDB$RELATION_NAME", "TABLE_NAME", Restrictions.get_Values("TABLE_NAME").Trim(), Values)
				+ AndParam("RDB$CONSTRAINT_NAME", "CONSTRAINT_NAME", Restrictions.get_Values("CONSTRAINT_NAME").Trim(), Values)
				+ AndParam("RDB$CONSTRAINT_TYPE", "CONSTRAINT_TYPE", Restrictions.get_Values("CONSTRAINT_TYPE").Trim().ToUpperInvariant(), Values) + " ORDER BY 3, 4", Values);
		}

		/// <summary>
		/// Columns of the tables' indexes (those of the constraints included, system ones aside), from
		/// RDB$INDICES and RDB$INDEX_SEGMENTS, in their order in the index.
		/// </summary>
		protected internal override Devart.Dac.TData GetIndexColumns(Borland.Vcl.TStrings Restrictions)
		{
			System.Collections.Generic.List<string> Values = new System.Collections.Generic.List<string>();
			return OpenSQL("SELECT CAST(NULL AS VARCHAR(1)) AS TABLE_CATALOG, CAST(NULL AS VARCHAR(1)) AS TABLE_SCHEMA, CAST(TRIM(i.RDB$RELATION_NAME) AS VARCHAR(63)) AS TABLE_NAME,"
				+ " CAST(NULL AS VARCHAR(1)) AS INDEX_CATALOG, CAST(NULL AS VARCHAR(1)) AS INDEX_SCHEMA, CAST(TRIM(i.RDB$INDEX_NAME) AS VARCHAR(63)) AS INDEX_NAME,"
				+ " CAST(TRIM(s.RDB$FIELD_NAME) AS VARCHAR(63)) AS COLUMN_NAME, s.RDB$FIELD_POSITION + 1 AS COLUMN_POSITION, COALESCE(i.RDB$INDEX_TYPE, 0) AS \"DESCENDING\""
				+ " FROM RDB$INDICES i JOIN RDB$INDEX_SEGMENTS s ON s.RDB$INDEX_NAME = i.RDB$INDEX_NAME WHERE COALESCE(i.RDB$SYSTEM_FLAG, 0) = 0"
				+ AndParam("i.RDB$RELATION_NAME", "TABLE_NAME", Restrictions.get_Values("TABLE_NAME").Trim(), Values)
				+ AndParam("i.RDB$INDEX_NAME", "INDEX_NAME", Restrictions.get_Values("INDEX_NAME").Trim(), Values) + " ORDER BY 3, 6, 8", Values);
		}

		/// <summary>
		/// Indexes of the tables (those of the constraints included, system ones aside), from
		/// RDB$INDICES; UNIQUE is 1 or 0.
		/// </summary>
		protected internal override Devart.Dac.TData GetIndexes(Borland.Vcl.TStrings Restrictions)
		{
			System.Collections.Generic.List<string> Values = new System.Collections.Generic.List<string>();
			return OpenSQL("SELECT CAST(NULL AS VARCHAR(1)) AS TABLE_CATALOG, CAST(NULL AS VARCHAR(1)) AS TABLE_SCHEMA, CAST(TRIM(RDB$RELATION_NAME) AS VARCHAR(63)) AS TABLE_NAME,"
				+ " CAST(NULL AS VARCHAR(1)) AS INDEX_CATALOG, CAST(NULL AS VARCHAR(1)) AS INDEX_SCHEMA, CAST(TRIM(RDB$INDEX_NAME) AS VARCHAR(63)) AS INDEX_NAME,"
				+ " COALESCE(RDB$UNIQUE_FLAG, 0) AS \"UNIQUE\" FROM RDB$INDICES WHERE COALESCE(RDB$SYSTEM_FLAG, 0) = 0"
				+ AndParam("RDB$RELATION_NAME", "TABLE_NAME", Restrictions.get_Values("TABLE_NAME").Trim(), Values)
				+ AndParam("RDB$INDEX_NAME", "INDEX_NAME", Restrictions.get_Values("INDEX_NAME").Trim(), Values) + " ORDER BY 3, 6", Values);
		}
	}
}
