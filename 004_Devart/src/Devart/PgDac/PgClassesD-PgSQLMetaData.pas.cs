/*
 * Answers PostgreSQL metadata requests by building queries over the system catalogs (pg_class,
 * pg_namespace, pg_attribute, pg_index, pg_constraint, pg_type, pg_proc, pg_database, pg_user).
 * Each query runs through the one shared FRecordSet, and that record set is returned, so a later
 * call replaces the SQL and rows an earlier caller was reading. Most methods read trimmed
 * restriction values by key and feed them to AddWhere to grow a filter string. They then splice
 * that string into a query template with _Format. Procedure parameters instead come from the
 * command's GetProcParamsInfo and are copied row by row into FMemData.
 */
using System;
using System.Collections.Generic;
using Borland.Vcl;
using Borland.Delphi;

namespace Devart.PgDac
{
[TUnitName("Devart.PgDac.PgClassesUni")]
public partial class TPgSQLMetaData : Devart.Dac.TCRMetaData
{
/// <summary>
/// Reaches the connection through the shared record set rather than a field of its own. The cast
/// needs FRecordSet to be a TPgSQLRecordSet, which CreateRecordSet supplies; any other type throws
/// InvalidCastException.
/// </summary>
protected internal TPgSQLConnection  GetConnection()
{
	TPgSQLConnection  Result = null;
	Result = (TPgSQLConnection )((((TPgSQLRecordSet )FRecordSet)).UsedConnection());
	return Result;
}

/// <summary>
/// Supplies the record set that every query method below reuses, so the casts to TPgSQLRecordSet
/// elsewhere rely on this type.
/// </summary>
protected internal override Devart.Dac.TCRRecordSet  CreateRecordSet()
{
	Devart.Dac.TCRRecordSet  Result = null;
	Result = new TPgSQLRecordSet ();
	Result.SetProp(1010, true);
	return Result;
}


/// <summary>
/// Only the sequences and schemas kinds are handled here, by methods that are not overrides. Every
/// other kind, including tables, columns and data types, is passed unchanged to the base
/// implementation.
/// </summary>
protected internal override Devart.Dac.TData  InternalGetMetaData(string  MetaDataKind, Borland.Vcl.TStrings  Restrictions)
{
	Devart.Dac.TData  Result = null;
	if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(MetaDataKind, "sequences") == 0)
	{
		Result = GetSequences(Restrictions);
	}
	else
	if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(MetaDataKind, "schemas") == 0)
	{
		Result = GetSchemas(Restrictions);
	}
	else
	{
		Result = base.InternalGetMetaData(MetaDataKind, Restrictions);
	}
	return Result;
}

/// <summary>
/// Starts from the base class's kinds and appends the five PostgreSQL-specific ones. The list is
/// sorted afterwards, so callers get alphabetical order rather than insertion order.
/// </summary>
protected internal override void  InternalGetMetaDataKindsList(Borland.Vcl.TStringList  List)
{
	base.InternalGetMetaDataKindsList(List);
	List.Add("Databases");
	List.Add("DataTypes");
	List.Add("Users");
	List.Add("Sequences");
	List.Add("Schemas");
	List.Sort();
}

protected internal override void  InternalGetRestrictionsList(Borland.Vcl.TStringList  List, string  MetaDataKind)
{
	// Clears first so the list holds only the restriction names for the requested kind, whichever
	// branch fills it.
	List.Clear();
	if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(MetaDataKind, "datatypes") == 0)
	{
		List.Add("DATATYPE_SCHEMA");
		List.Add("DATATYPE_NAME");
		List.Add("DATATYPE_OID");
		List.Add("DATATYPE_TYPE");
	}
	else
	if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(MetaDataKind, "sequences") == 0)
	{
		List.Add("SEQUENCE_SCHEMA");
		List.Add("SEQUENCE_NAME");
		List.Add("SEQUENCE_OID");
	}
	else
	{
		base.InternalGetRestrictionsList(List, MetaDataKind);
	}
}

/// <summary>
/// The SCOPE restriction picks the schema filter. Any value other than LOCAL filters by the
/// TABLE_SCHEMA restriction. LOCAL with a single-schema connection uses the cached schema. LOCAL
/// with multiple schemas uses the connection's schema-name list in an IN clause.
/// </summary>
protected internal override Devart.Dac.TData  GetTables(Borland.Vcl.TStrings  Restrictions)
{
	Devart.Dac.TData  Result = null;
	string  Where;
	string  TableSchema;
	string  TableName;
	string  TableOID;
	string  TableType;
	string  Scope;
	string  TempTableType;
	TableSchema = Borland.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("TABLE_SCHEMA"));
	TableName = Borland.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("TABLE_NAME"));
	TableOID = Borland.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("TABLE_OID"));
	TableType = Borland.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("TABLE_TYPE"));
	Scope = Devart.Dac.Units.CRFunctions._UpperCase(Borland.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("SCOPE")));
	Where = "";
	// Scope was upper-cased above, so "local" and "Local" also take the LOCAL branches.
	if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Scope, "LOCAL") != 0)
	{
		AddWhere(ref Where, "n.nspname", TableSchema, false);
	}
	else
	if (!GetConnection().FMultipleSchema)
	{
		AddWhere(ref Where, "n.nspname", GetConnection().GetCachedSchema(), false);
	}
	else
	{
		if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Where, "") != 0)
		{
			Where = Where + " AND ";
		}
		// Where is still empty on this path, so the clause simply becomes the IN list built by
		// GetSchemaNamesForSQL.
		Where = Where + "(n.nspname in (" + GetConnection().GetSchemaNamesForSQL(0) + "))";
	}
	AddWhere(ref Where, "c.relname", TableName, false);
	AddWhere(ref Where, "c.oid", TableOID, false);
	// The template places %s directly before "c.relkind IN", so a non-empty filter must end with "
	// AND " to join the two conditions.
	if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Where, "") != 0)
	{
		Where = Where + " AND ";
	}
	// Maps the friendly names to pg_class.relkind letters, case-insensitively. For example,
	// TABLE_TYPE "view" becomes "v", and the query then keeps only rows with relkind = 'v'.
	if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Devart.Dac.Units.CRFunctions._UpperCase(TableType), "TABLE") == 0)
	{
		TableType = "r";
	}
	else
	if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Devart.Dac.Units.CRFunctions._UpperCase(TableType), "VIEW") == 0)
	{
		TableType = "v";
	}
	// Any other non-empty type, such as a raw relkind letter, is quoted as given by ToStringConst.
	// An empty type selects both tables and views.
	if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(TableType, "") != 0)
	{
		TempTableType = Devart.PgDac.Units.PgClassesUni.PgSQLInfo.ToStringConst(TableType);
	}
	else
	{
		TempTableType = "\'r\', \'v\'";
	}
	// The CASE has no ELSE branch, but relkind is already limited to the requested letters. A
	// relkind other than 'r' or 'v' supplied through TABLE_TYPE would yield a NULL TABLE_TYPE.
	FRecordSet.SetSQL(Devart.Dac.Units.CRFunctions._Format("SELECT current_database() AS TABLE_CATALOG, n.nspname AS TABLE_SCHEMA, c.relname AS " +
		"TABLE_NAME, c.oid AS TABLE_OID, CASE \r\n  WHEN c.relkind = \'r\' THEN \'TABLE\'\r\n  WH" +
		"EN c.relkind = \'v\' THEN \'VIEW\' END::varchar(5) AS TABLE_TYPE\r\nFROM pg_class c\r\n  I" +
		"NNER JOIN pg_namespace n ON n.oid = c.relnamespace\r\nWHERE %s c.relkind IN (%s)\r\nOR" +
		"DER BY n.nspname, c.relname", new object[] {
		Where, TempTableType}));
	FRecordSet.Open();
	Result = FRecordSet;
	return Result;
}

/// <summary>
/// Lists the columns of tables matching the schema, table name, OID and column name restrictions.
/// Rows are ordered by schema, table and column number.
/// </summary>
protected internal override Devart.Dac.TData  GetColumns(Borland.Vcl.TStrings  Restrictions)
{
	Devart.Dac.TData  Result = null;
	string  Where;
	string  SQL;
	string  TableSchema;
	string  TableName;
	string  TableOID;
	string  ColumnName;
	TableSchema = Borland.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("TABLE_SCHEMA"));
	TableName = Borland.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("TABLE_NAME"));
	TableOID = Borland.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("TABLE_OID"));
	ColumnName = Borland.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("COLUMN_NAME"));
	Where = "";
	AddWhere(ref Where, "n.nspname", TableSchema, false);
	AddWhere(ref Where, "c.relname", TableName, false);
	AddWhere(ref Where, "c.oid", TableOID, false);
	AddWhere(ref Where, "a.attname", ColumnName, false);
	// The trailing " AND " joins the restriction filter to the fixed "a.attnum > 0" condition that
	// follows %s in the template.
	if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Where, "") != 0)
	{
		Where = Where + " AND ";
	}
	if (FRecordSet == null)
	{
		Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", "D:\\Projects\\Delphi\\Dac\\PostgreSql\\Source\\PgClasses.pas", 8133);
	}
	if (((TPgSQLRecordSet)(FRecordSet)).FCommand.FConnection == null)
	{
		Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", "D:\\Projects\\Delphi\\Dac\\PostgreSql\\Source\\PgClasses.pas", 8134);
	}
	// DATA_PRECISION and DATA_SCALE are always 0 here. The raw atttypmod is returned as
	// TYPE_MODIFIER instead.
	SQL = "SELECT current_database() AS TABLE_CATALOG, n.nspname AS TABLE_SCHEMA, " +
		"c.relname AS TABLE_NAME, c.oid AS TABLE_OID, a.attname AS COLUMN_NAME, a.attnum" +
		" AS POSITION, a.atttypid AS DATA_TYPE, a.attlen AS DATA_LENGTH, 0 AS DATA_PRECIS" +
		"ION, 0 AS DATA_SCALE, a.atttypmod AS TYPE_MODIFIER ";
	// Both branches return NULLABLE as 1 when the column allows NULL and 0 otherwise. Servers from
	// 8.0 use the boolean-to-integer cast, and older ones get the equivalent CASE.
	if (((PgDac.TPgSQLRecordSet)(FRecordSet)).FCommand.FConnection.VersionIsEqualOrHigher(8, 0))
	{
		SQL = SQL + ", (not a.attnotnull)::integer AS NULLABLE, ";
	}
	else
	{
		SQL = SQL + ", CASE WHEN a.attnotnull=TRUE THEN 1 ELSE 0 END AS NULLABLE, ";
	}
	// The LEFT JOIN on pg_attrdef keeps columns that have no default, with NULL in DEFAULT_VALUE.
	// The attnum > 0 test drops system columns, and attisdropped drops deleted columns.
	SQL = SQL + "pg_get_expr(ad.adbin, ad.adrelid) AS DEFAULT_VALUE FROM pg_class" +
		" c\r\n  INNER JOIN pg_namespace n ON n.oid = c.relnamespace\r\n  INNER JOIN" +
		" pg_attribute a ON a.attrelid = c.oid\r\n  LEFT JOIN pg_attrdef ad ON a.attrelid" +
		" = ad.adrelid and a.attnum = ad.adnum\r\nWHERE %s\r\n a.attnum > 0 AND not a.atti" +
		"sdropped     \r\nORDER BY n.nspname, c.relname, a.attnum";
	SQL = Devart.Dac.Units.CRFunctions._Format(SQL, new object[] {
		Where});
	FRecordSet.SetSQL(SQL);
	FRecordSet.Open();
	Result = FRecordSet;
	return Result;
}

/// <summary>
/// Uses the same SCOPE rules as GetTables, keyed by PROCEDURE_SCHEMA. Every pg_proc row is reported
/// with PROCEDURE_TYPE 'FUNCTION'.
/// </summary>
protected internal override Devart.Dac.TData  GetProcedures(Borland.Vcl.TStrings  Restrictions)
{
	Devart.Dac.TData  Result = null;
	string  Where;
	string  ProcedureSchema;
	string  ProcedureName;
	string  Scope;
	ProcedureSchema = Borland.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("PROCEDURE_SCHEMA"));
	ProcedureName = Borland.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("PROCEDURE_NAME"));
	Scope = Devart.Dac.Units.CRFunctions._UpperCase(Borland.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("SCOPE")));
	Where = "";
	if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Scope, "LOCAL") != 0)
	{
		AddWhere(ref Where, "n.nspname", ProcedureSchema, false);
	}
	else
	if (!GetConnection().FMultipleSchema)
	{
		AddWhere(ref Where, "n.nspname", GetConnection().GetCachedSchema(), false);
	}
	else
	{
		if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Where, "") != 0)
		{
			Where = Where + " AND ";
		}
		Where = Where + "(n.nspname in (" + GetConnection().GetSchemaNamesForSQL(0) + "))";
	}
	AddWhere(ref Where, "p.proname", ProcedureName, false);
	// This template has no WHERE keyword of its own, so it is prepended only when there is a
	// filter. With no restrictions, all functions in all schemas are listed.
	if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Where, "") != 0)
	{
		Where = "WHERE " + Where;
	}
	FRecordSet.SetSQL(Devart.Dac.Units.CRFunctions._Format("SELECT current_database() AS PROCEDURE_CATALOG, n.nspname AS PROCEDURE_SCH" +
		"EMA, p.proname AS PROCEDURE_NAME, \'FUNCTION\' AS PROCEDURE_TYPE\r\nFROM pg_proc p\r\n" +
		"\t  INNER JOIN pg_namespace n ON n.oid = p.pronamespace %s\r\nORDER BY n.nspname, p.p" +
		"roname", new object[] {
		Where}));
	FRecordSet.Open();
	Result = FRecordSet;
	return Result;
}

/// <summary>
/// Rebuilds the in-memory result layout of ten columns from scratch. It runs before FMemData.Open
/// in GetProcedureParameters, and AddField receives the local type constants with a size of -1 for
/// integer fields.
/// </summary>
protected internal override void  CreateProcedureParametersFields()
{
	const int dtString = 1;
	const int dtInteger = 4;
	FMemData.Fields.Clear();
	AddField("PROCEDURE_CATALOG", dtString, 100);
	AddField("PROCEDURE_SCHEMA", dtString, 100);
	AddField("PROCEDURE_NAME", dtString, 100);
	AddField("PARAMETER_NAME", dtString, 100);
	AddField("POSITION", dtInteger, -1);
	AddField("DIRECTION", dtString, 10);
	AddField("DATA_TYPE", dtInteger, -1);
	AddField("DATA_LENGTH", dtInteger, -1);
	AddField("DATA_PRECISION", dtInteger, -1);
	AddField("DATA_SCALE", dtInteger, -1);
	FMemData.InitFields();
}

/// <summary>
/// Reports one row per parameter of a single function, taken from GetProcParamsInfo rather than
/// from a catalog query. When every parameter mode is "i", an extra first row describes the return
/// value as an OUT parameter.
/// </summary>
protected internal override Devart.Dac.TData  GetProcedureParameters(Borland.Vcl.TStrings  Restrictions)
{
	int  i;
	int  to_;
	TProcParamsInfo  ProcParamsInfo = default(TProcParamsInfo);
	string  St;
	Devart.Dac.TData  Result = null;
	string  Direction = null;
	string  ProcedureSchema;
	string  ProcedureName;
	string  ProcedureOverload;
	ProcedureSchema = Borland.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("PROCEDURE_SCHEMA"));
	// An explicit PROCEDURE_SCHEMA is normalized. Without one, the cached schema is used on
	// single-schema connections, and the schema-name list on multi-schema connections.
	if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(ProcedureSchema, "") != 0)
	{
		ProcedureSchema = Devart.PgDac.Units.PgClassesUni.PgSQLInfo.NormalizeName(ProcedureSchema, false, true);
	}
	else
	if (!GetConnection().FMultipleSchema)
	{
		ProcedureSchema = GetConnection().GetCachedSchema();
	}
	else
	{
		ProcedureSchema = GetConnection().GetSchemaNamesForSQL(0);
	}
	ProcedureName = Borland.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("PROCEDURE_NAME"));
	ProcedureName = Devart.PgDac.Units.PgClassesUni.PgSQLInfo.NormalizeName(ProcedureName, false, true);
	// The name is checked after normalization, so a name that normalizes to empty also raises this
	// exception.
	if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(ProcedureName, "") == 0)
	{
		throw new System.Exception("PROCEDURE_NAME restriction must be set");
	}
	ProcedureOverload = Borland.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("PROCEDURE_OVERLOAD"));
	int RawOverload;
	// StrToInt raises on non-numeric text. Zero or negative values fall back to 1, so "0" and "-2"
	// both select overload 1 while "3" selects overload 3.
	if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(ProcedureOverload, "") != 0)
	{
		RawOverload = Borland.Vcl.Units.SysUtils.StrToInt(ProcedureOverload);
		if (RawOverload <= 0)
		{
			RawOverload = 1;
		}
	}
	else
	{
		RawOverload = 1;
	}
	((TPgSQLRecordSet)(FRecordSet)).FCommand.GetProcParamsInfo(ProcedureSchema, ProcedureName, RawOverload, ref ProcParamsInfo);
	// The fields are rebuilt and opened before any records are appended, and AllocBuffer below
	// prepares the record buffer for InitRecord.
	CreateProcedureParametersFields();
	FMemData.Open();
	string db = GetConnection().FDatabase;
	bool HasOutParam = false;
	// Looks for any mode other than "i". A null Modes array gives an upper bound of -1, so the
	// loop is skipped and HasOutParam stays false.
	to_ = (ProcParamsInfo.Modes == null ? 0 : ProcParamsInfo.Modes.Length) - 1;
	for (i = 0; i <= to_; i++)
	{
		if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(ProcParamsInfo.Modes[i], "i") != 0)
		{
			HasOutParam = true;
			break;
		}
	}
	FMemDataHelper.AllocBuffer();
	// Starting at -1 adds the synthetic return-value row. For example, with two IN parameters the
	// rows have i = -1, 0 and 1, with POSITION values 0, 1 and 2.
	int FirstParam = HasOutParam ? 0 : -1;
	to_ = (ProcParamsInfo.TypeOIDs == null ? 0 : ProcParamsInfo.TypeOIDs.Length) - 1;
	for (i = FirstParam; i <= to_; i++)
	{
		FMemDataHelper.InitRecord();
		FMemDataHelper[1] = db;
		FMemDataHelper[2] = ProcParamsInfo.Schema;
		FMemDataHelper[3] = ProcedureName;
		if (i >= 0)
		{
			if (i < (ProcParamsInfo.Names == null ? 0 : ProcParamsInfo.Names.Length))
			{
				// A name equal to the literal two-double-quote string is treated as absent,
				// leaving PARAMETER_NAME unset for that row.
				if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(ProcParamsInfo.Names[i], "\"\"") != 0)
				{
					FMemDataHelper[4] = ProcParamsInfo.Names[i];
				}
			}
		}
		FMemDataHelper[5] = i + 1;
		char ParamMode;
		// The return-value row is always OUT. A real parameter uses the first character of its
		// mode, and defaults to IN when the mode is empty or the Modes array is shorter than
		// TypeOIDs.
		if (i == -1)
		{
			ParamMode = 'o';
		}
		else
		if (i < (ProcParamsInfo.Modes == null ? 0 : ProcParamsInfo.Modes.Length))
		{
			St = ProcParamsInfo.Modes[i];
			if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(St, "") != 0)
			{
				ParamMode = St[0];
			}
			else
			{
				ParamMode = 'i';
			}
		}
		else
		{
			ParamMode = 'i';
		}
		switch (ParamMode)
		{
			case 'b':
				Direction = "IN/OUT";
				break;
			case 'i':
				Direction = "IN";
				break;
			case 'o':
				Direction = "OUT";
				break;
		}
		FMemDataHelper[6] = Direction;
		// The return-value row takes its type from RetTypeOID, and the other rows take their type
		// from the parameter's TypeOIDs entry.
		if (i == -1)
		{
			FMemDataHelper[7] = ProcParamsInfo.RetTypeOID;
		}
		else
		{
			FMemDataHelper[7] = ProcParamsInfo.TypeOIDs[i];
		}
		FMemDataHelper.AppendRecord();
	}
	// Rewinds so the caller reads from the first row.
	FMemData.SetToBegin();
	Result = FMemData;
	return Result;
}

/// <summary>
/// Lists indexes with their table, joining pg_class twice: c is the index relation and t is the
/// indexed table. Both schema columns come from the table's namespace.
/// </summary>
protected internal override Devart.Dac.TData  GetIndexes(Borland.Vcl.TStrings  Restrictions)
{
	Devart.Dac.TData  Result = null;
	string  Where;
	string  SQL;
	string  TableSchema;
	string  TableName;
	string  TableOID;
	string  IndexName;
	string  IndexOID;
	TableSchema = Borland.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("TABLE_SCHEMA"));
	TableName = Borland.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("TABLE_NAME"));
	TableOID = Borland.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("TABLE_OID"));
	IndexName = Borland.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("INDEX_NAME"));
	IndexOID = Borland.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("INDEX_OID"));
	Where = "";
	AddWhere(ref Where, "n.nspname", TableSchema, false);
	AddWhere(ref Where, "t.relname", TableName, false);
	AddWhere(ref Where, "i.indrelid", TableOID, false);
	AddWhere(ref Where, "c.relname", IndexName, false);
	AddWhere(ref Where, "i.indexrelid", IndexOID, false);
	// WHERE is added only for a non-empty filter, since the template's %s stands alone before
	// ORDER BY.
	if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Where, "") != 0)
	{
		Where = "WHERE " + Where;
	}
	if (FRecordSet == null)
	{
		Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", "D:\\Projects\\Delphi\\Dac\\PostgreSql\\Source\\PgClasses.pas", 8359);
	}
	if (((TPgSQLRecordSet)(FRecordSet)).FCommand.FConnection == null)
	{
		Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", "D:\\Projects\\Delphi\\Dac\\PostgreSql\\Source\\PgClasses.pas", 8360);
	}
	SQL = "SELECT current_database() AS TABLE_CATALOG, n.nspname AS TABLE_SCHEMA, " +
		"t.relname AS TABLE_NAME, t.oid AS TABLE_OID, current_database() AS INDEX_CATALO" +
		"G, n.nspname AS INDEX_SCHEMA, c.relname AS INDEX_NAME, c.oid AS INDEX_OID ";
	// UNIQUE is 1 for unique indexes and 0 otherwise. The cast form is used from 8.0, and the CASE
	// form before that.
	if (((TPgSQLRecordSet)(FRecordSet)).FCommand.FConnection.VersionIsEqualOrHigher(8, 0))
	{
		SQL = SQL + ", i.indisunique::integer AS UNIQUE ";
	}
	else
	{
		SQL = SQL + ", CASE WHEN i.indisunique=TRUE THEN 1 ELSE 0 END AS UNIQUE ";
	}
	SQL = SQL + "FROM pg_index i\r\n  INNER JOIN pg_class c ON c.oid = i.indexrelid\r" +
		"\n  INNER JOIN pg_class t ON t.oid = i.indrelid\r\n  INNER JOIN pg_namespace n ON" +
		" n.oid = t.relnamespace\r\n%s\r\nORDER BY n.nspname, t.relname, c.relname";
	SQL = Devart.Dac.Units.CRFunctions._Format(SQL, new object[] {
		Where});
	FRecordSet.SetSQL(SQL);
	FRecordSet.Open();
	Result = FRecordSet;
	return Result;
}

/// <summary>
/// Lists one row per indexed column, with an optional UNIQUE filter. The query shape depends on the
/// server version because the ways of expanding pg_index.indkey differ.
/// </summary>
protected internal override Devart.Dac.TData  GetIndexColumns(Borland.Vcl.TStrings  Restrictions)
{
	Devart.Dac.TData  Result = null;
	string  Where;
	string  SQL;
	string  TableSchema;
	string  TableName;
	string  TableOID;
	string  IndexName;
	string  IndexOID;
	string  Unique;
	TableSchema = Borland.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("TABLE_SCHEMA"));
	TableName = Borland.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("TABLE_NAME"));
	TableOID = Borland.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("TABLE_OID"));
	IndexName = Borland.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("INDEX_NAME"));
	IndexOID = Borland.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("INDEX_OID"));
	Unique = Borland.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("UNIQUE"));
	Where = "";
	AddWhere(ref Where, "n.nspname", TableSchema, false);
	AddWhere(ref Where, "t.relname", TableName, false);
	AddWhere(ref Where, "i.indrelid", TableOID, false);
	AddWhere(ref Where, "c.relname", IndexName, false);
	AddWhere(ref Where, "i.indexrelid", IndexOID, false);
	// UNIQUE is honored only when it is exactly "0" or "1". Any other text, including "true", adds
	// no uniqueness condition.
	if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Unique, "0") == 0 || Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Unique, "1") == 0)
	{
		if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Where, "") != 0)
		{
			Where = Where + " AND ";
		}
		if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Unique, "1") == 0)
		{
			Where = Where + "i.indisunique";
		}
		else
		{
			Where = Where + "not i.indisunique";
		}
	}
	if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Where, "") != 0)
	{
		Where = "WHERE " + Where;
	}
	if (FRecordSet == null)
	{
		Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", "D:\\Projects\\Delphi\\Dac\\PostgreSql\\Source\\PgClasses.pas", 8463);
	}
	if (((TPgSQLRecordSet)(FRecordSet)).FCommand.FConnection == null)
	{
		Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", "D:\\Projects\\Delphi\\Dac\\PostgreSql\\Source\\PgClasses.pas", 8464);
	}
	// From 8.3, generate_series yields each key slot from 0 to indnatts - 1. For example, a
	// two-column index gives slots 0 and 1, matched against indkey[0] and indkey[1]. Bit 1 of
	// indoption at the same slot becomes DESCENDING.
	if (((TPgSQLRecordSet)(FRecordSet)).FCommand.FConnection.VersionIsEqualOrHigher(8, 3))
	{
		SQL = "SELECT current_database() AS TABLE_CATALOG, n.nspname AS TABLE_SCHEM" +
			"A, t.relname AS TABLE_NAME, t.oid AS TABLE_OID, current_database() AS INDEX_CAT" +
			"ALOG, n.nspname AS INDEX_SCHEMA, c.relname AS INDEX_NAME, c.oid AS INDEX_OID, a" +
			".attname AS COLUMN_NAME, a.attnum AS COLUMN_POSITION,indoption[index] & 1 AS D" +
			"ESCENDING\r\nFROM \r\n\t(SELECT generate_series(0, indnatts - 1), indrelid, index" +
			"relid, indkey,\r\n\t\tindoption, indisunique, indisprimary FROM pg_index i) \r\n\ti" +
			"(index, indrelid, indexrelid, indkey, indoption, indisunique, indisprimary)\r\n " +
			" INNER JOIN pg_class c ON c.oid = indexrelid\r\n  INNER JOIN pg_class t ON t.oid" +
			" = indrelid\r\n  INNER JOIN pg_namespace n ON n.oid = t.relnamespace\r\n  INNER JO" +
			"IN pg_attribute a ON a.attrelid = indrelid and a.attnum = indkey[index]\r\n%s\r\nOR" +
			"DER BY indisprimary::integer DESC, n.nspname, t.relname, c.relname, a.attnum";
		SQL = Devart.Dac.Units.CRFunctions._Format(SQL, new object[] {
			Where});
	}
	else
	if (((TPgSQLRecordSet)(FRecordSet)).FCommand.FConnection.VersionIsEqualOrHigher(8, 0))
	{
		SQL = "SELECT current_database() AS TABLE_CATALOG, n.nspname AS TABLE_SCHEM" +
			"A, t.relname AS TABLE_NAME, t.oid AS TABLE_OID, current_database() AS INDEX_CAT" +
			"ALOG, n.nspname AS INDEX_SCHEMA, c.relname AS INDEX_NAME, c.oid AS INDEX_OID, a" +
			".attname AS COLUMN_NAME, a.attnum AS COLUMN_POSITION, 0 AS DESCENDING\r\n\t\t\t    " +
			"                   \r\nFROM pg_index i\r\n  INNER JOIN pg_class c ON c.oid = i.i" +
			"ndexrelid\r\n  INNER JOIN pg_class t ON t.oid = i.indrelid\r\n  INNER JOIN pg_name" +
			"space n ON n.oid = t.relnamespace\r\n  INNER JOIN pg_attribute a ON a.attrelid = " +
			"i.indrelid and a.attnum = any (i.indkey)\r\n%s\r\nORDER BY indisprimary::integer " +
			"DESC, n.nspname, t.relname, c.relname, a.attnum";
		SQL = Devart.Dac.Units.CRFunctions._Format(SQL, new object[] {
			Where});
	}
	else
	{
		SQL = "SELECT current_database() AS TABLE_CATALOG, n.nspname AS TABLE_SCHEM" +
			"A, t.relname AS TABLE_NAME, t.oid AS TABLE_OID, current_database() AS INDEX_CAT" +
			"ALOG, n.nspname AS INDEX_SCHEMA, c.relname AS INDEX_NAME, c.oid AS INDEX_OID, a" +
			".attname AS COLUMN_NAME, a.attnum AS COLUMN_POSITION, 0 AS DESCENDING\r\n\t\t\t    " +
			"                   \r\nFROM pg_index i\r\n  INNER JOIN pg_class c ON c.oid = i.i" +
			"ndexrelid\r\n  INNER JOIN pg_class t ON t.oid = i.indrelid\r\n  INNER JOIN pg_name" +
			"space n ON n.oid = t.relnamespace\r\n  INNER JOIN pg_attribute a ON a.attrelid = " +
			"i.indrelid and\r\n  a.attnum in (i.indkey[0], i.indkey[1], i.indkey[2], i.indkey[" +
			"3], i.indkey[4], i.indkey[5], i.indkey[6], i.indkey[7], \r\n               i.ind" +
			"key[8], i.indkey[9], i.indkey[10], i.indkey[11], i.indkey[12], i.indkey[13], i.i" +
			"ndkey[14], i.indkey[15])\r\n %s\r\n ORDER BY CASE WHEN indisprimary THEN 0 ELSE 1 " +
			"END, n.nspname, t.relname, c.relname, a.attnum";
		SQL = Devart.Dac.Units.CRFunctions._Format(SQL, new object[] {
			Where});
	}
	FRecordSet.SetSQL(SQL);
	FRecordSet.Open();
	Result = FRecordSet;
	return Result;
}

/// <summary>
/// Lists constraints with their table. The CONSTRAINT_TYPE restriction accepts the spelled-out
/// names case-insensitively, since it is lower-cased on read.
/// </summary>
protected internal override Devart.Dac.TData  GetConstraints(Borland.Vcl.TStrings  Restrictions)
{
	Devart.Dac.TData  Result = null;
	string  Where;
	string  TableSchema;
	string  TableName;
	string  TableOID;
	string  ConstraintName;
	string  ConstraintType;
	TableSchema = Borland.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("TABLE_SCHEMA"));
	TableName = Borland.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("TABLE_NAME"));
	TableOID = Borland.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("TABLE_OID"));
	ConstraintName = Borland.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("CONSTRAINT_NAME"));
	ConstraintType = Devart.Dac.Units.CRFunctions._LowerCase(Borland.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("CONSTRAINT_TYPE")));
	Where = "";
	AddWhere(ref Where, "n.nspname", TableSchema, false);
	AddWhere(ref Where, "c.relname", TableName, false);
	AddWhere(ref Where, "con.conrelid", TableOID, false);
	AddWhere(ref Where, "con.conname", ConstraintName, false);
	// Known names map to pg_constraint.contype letters, so "Foreign Key" becomes "f". Unrecognised
	// text is quoted as given and compared against contype directly.
	if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(ConstraintType, "") != 0)
	{
		if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(ConstraintType, "check") == 0)
		{
			ConstraintType = "c";
		}
		else
		if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(ConstraintType, "foreign key") == 0)
		{
			ConstraintType = "f";
		}
		else
		if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(ConstraintType, "primary key") == 0)
		{
			ConstraintType = "p";
		}
		else
		if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(ConstraintType, "unique") == 0)
		{
			ConstraintType = "u";
		}
		if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Where, "") != 0)
		{
			Where = Where + " AND ";
		}
		Where = Where + "con.contype = " + Devart.PgDac.Units.PgClassesUni.PgSQLInfo.ToStringConst(ConstraintType);
	}
	if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Where, "") != 0)
	{
		Where = "WHERE " + Where;
	}
	// The CASE has no ELSE branch, so any contype other than c, f, p or u gives a NULL
	// CONSTRAINT_TYPE.
	FRecordSet.SetSQL(Devart.Dac.Units.CRFunctions._Format("SELECT current_database() AS TABLE_CATALOG, n.nspname AS TABLE_SCHEMA, c.relname" +
		" AS TABLE_NAME, c.oid AS TABLE_OID, con.conname AS CONSTRAINT_NAME, \r\n  CASE con.c" +
		"ontype\r\n    WHEN \'c\' THEN \'CHECK\'\r\n    WHEN \'f\' THEN \'FOREIGN KEY\'\r\n    WHEN " +
		"\'p\' THEN \'PRIMARY KEY\'\r\n    WHEN \'u\' THEN \'UNIQUE\' END::varchar(11) AS CONSTRAIN" +
		"T_TYPE\r\nFROM pg_constraint con \r\n  INNER JOIN pg_class c ON c.oid = con.conrelid" +
		"\r\n  INNER JOIN pg_namespace n ON n.oid = c.relnamespace\r\n%s\r\nORDER BY n.nspname, " +
		"c.relname, con.conname ", new object[] {
		Where}));
	FRecordSet.Open();
	Result = FRecordSet;
	return Result;
}

/// <summary>
/// Lists pg_type rows. DATATYPE_TYPE is lower-cased and mapped from its spelled-out kind to the
/// typtype letter, so "Domain" becomes "d". Unrecognised text is passed through as the letter to
/// match.
/// </summary>
protected internal override Devart.Dac.TData  GetDataTypes(Borland.Vcl.TStrings  Restrictions)
{
	Devart.Dac.TData  Result = null;
	string  Where;
	string  SQL;
	string  DataTypeSchema;
	string  DataTypeName;
	string  DataTypeOID;
	string  DataTypeTypeStr;
	DataTypeSchema = Borland.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("DATATYPE_SCHEMA"));
	DataTypeName = Borland.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("DATATYPE_NAME"));
	DataTypeOID = Borland.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("DATATYPE_OID"));
	DataTypeTypeStr = Devart.Dac.Units.CRFunctions._LowerCase(Borland.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("DATATYPE_TYPE")));
	Where = "";
	AddWhere(ref Where, "n.nspname", DataTypeSchema, false);
	AddWhere(ref Where, "t.typname", DataTypeName, false);
	AddWhere(ref Where, "t.oid", DataTypeOID, false);
	if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(DataTypeTypeStr, "") != 0)
	{
		if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(DataTypeTypeStr, "base") == 0)
		{
			DataTypeTypeStr = "b";
		}
		else
		if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(DataTypeTypeStr, "composite") == 0)
		{
			DataTypeTypeStr = "c";
		}
		else
		if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(DataTypeTypeStr, "domain") == 0)
		{
			DataTypeTypeStr = "d";
		}
		else
		if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(DataTypeTypeStr, "enum") == 0)
		{
			DataTypeTypeStr = "e";
		}
		else
		if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(DataTypeTypeStr, "pseudo") == 0)
		{
			DataTypeTypeStr = "p";
		}
		if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Where, "") != 0)
		{
			Where = Where + " AND ";
		}
		Where = Where + "t.typtype = " + Devart.PgDac.Units.PgClassesUni.PgSQLInfo.ToStringConst(DataTypeTypeStr);
	}
	if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Where, "") != 0)
	{
		Where = "WHERE " + Where;
	}
	// TABLE_OID exposes typrelid, the relation a composite type describes. DATATYPE_BASETYPE
	// exposes typbasetype, the underlying type of a domain.
	SQL = "SELECT current_database() AS DATATYPE_CATALOG, n.nspname AS DATATYPE_SC" +
		"HEMA, t.typname AS DATATYPE_NAME, t.oid AS DATATYPE_OID, t.typlen AS DATATYPE_LEN" +
		"GTH, \r\n  CASE \r\n    WHEN t.typtype = \'b\' THEN \'base\'\r\n    WHEN t.typtype = \'c\' " +
		"THEN \'composite\'\r\n    WHEN t.typtype = \'d\' THEN \'domain\'\r\n    WHEN t.typtype = " +
		"\'e\' THEN \'enum\'\r\n    WHEN t.typtype = \'p\' THEN \'pseudo\' END::varchar(9) AS DATATYP" +
		"E_TYPE, t.typrelid AS TABLE_OID, t.typbasetype as DATATYPE_BASETYPE\r\nFROM pg_type " +
		"t \r\n  INNER JOIN pg_namespace n ON n.oid = t.typnamespace\r\n%s\r\nORDER BY n.nspna" +
		"me, t.typname";
	SQL = Devart.Dac.Units.CRFunctions._Format(SQL, new object[] {
		Where});
	FRecordSet.SetSQL(SQL);
	FRecordSet.Open();
	Result = FRecordSet;
	return Result;
}

/// <summary>
/// Ignores Restrictions and lists every database on the server, with its encoding name from
/// pg_encoding_to_char.
/// </summary>
protected internal override Devart.Dac.TData  GetDatabases(Borland.Vcl.TStrings  Restrictions)
{
	Devart.Dac.TData  Result = null;
	FRecordSet.SetSQL("SELECT datname AS DATABASE_NAME, pg_encoding_to_char(encoding) AS DATABASE_CH" +
		"ARSET FROM pg_database ORDER BY datname");
	FRecordSet.Open();
	Result = FRecordSet;
	return Result;
}

/// <summary>
/// Ignores Restrictions and lists every login from pg_user, ordered by name.
/// </summary>
protected internal override Devart.Dac.TData  GetUsers(Borland.Vcl.TStrings  Restrictions)
{
	Devart.Dac.TData  Result = null;
	FRecordSet.SetSQL("SELECT usename AS USER_NAME FROM pg_user ORDER BY usename");
	FRecordSet.Open();
	Result = FRecordSet;
	return Result;
}

/// <summary>
/// Filters sequences (relkind 'S') by schema, name and OID. Any SCOPE other than LOCAL uses
/// SEQUENCE_SCHEMA. LOCAL uses the cached schema, which is wrapped in double quotes before it
/// reaches AddWhere.
/// </summary>
protected internal Devart.Dac.TData  GetSequences(Borland.Vcl.TStrings  Restrictions)
{
	Devart.Dac.TData  Result = null;
	string  Where;
	string  SequenceSchema;
	string  SequenceName;
	string  SequenceOID;
	string  Scope;
	SequenceSchema = Borland.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("SEQUENCE_SCHEMA"));
	SequenceName = Borland.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("SEQUENCE_NAME"));
	SequenceOID = Borland.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("SEQUENCE_OID"));
	Scope = Devart.Dac.Units.CRFunctions._UpperCase(Borland.Vcl.Units.SysUtils.Trim(Restrictions.get_Values("SCOPE")));
	Where = "";
	if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Scope, "LOCAL") != 0)
	{
		AddWhere(ref Where, "n.nspname", SequenceSchema, false);
	}
	else
	{
		AddWhere(ref Where, "n.nspname", "\"" + GetConnection().GetCachedSchema() + "\"", false);
	}
	AddWhere(ref Where, "c.relname", SequenceName, false);
	AddWhere(ref Where, "c.oid", SequenceOID, false);
	// The template places %s before the fixed relkind condition, so a non-empty filter needs the
	// joining " AND ".
	if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Where, "") != 0)
	{
		Where = Where + " AND ";
	}
	FRecordSet.SetSQL(Devart.Dac.Units.CRFunctions._Format("SELECT current_database() AS TABLE_CATALOG, n.nspname AS SEQUENCE_SCH" +
		"EMA, c.relname AS SEQUENCE_NAME, c.oid AS SEQUENCE_OID \r\nFROM pg_class c\r\n  INNER " +
		"JOIN pg_namespace n ON n.oid = c.relnamespace\r\nWHERE %s\r\nc.relkind = \'S\'      \r\nOR" +
		"DER BY n.nspname, c.relname", new object[] {
		Where}));
	FRecordSet.Open();
	Result = FRecordSet;
	return Result;
}

/// <summary>
/// Ignores Restrictions and lists every namespace in the current database with its OID.
/// </summary>
protected internal Devart.Dac.TData  GetSchemas(Borland.Vcl.TStrings  Restrictions)
{
	Devart.Dac.TData  Result = null;
	FRecordSet.SetSQL("SELECT current_database() AS SCHEMA_CATALOG, n.nspname AS SCHEMA_NAME, n.oid A" +
		"S SCHEMA_OID FROM pg_namespace n ORDER BY n.nspname");
	FRecordSet.Open();
	Result = FRecordSet;
	return Result;
}
}
}
