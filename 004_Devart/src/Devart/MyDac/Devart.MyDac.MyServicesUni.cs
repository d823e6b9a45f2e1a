/*
 * Writes a MySQL dump script through Add and AddLineToSQL, and lets a MySQL dataset service supply
 * its own updater and SQL generator. AddSettings first emits the session-variable saves, and
 * RestoreSettings undoes them at the end. Between these, BackupObjects fills a DumpState and calls
 * BackupTablesAndViews. That method classifies each object as table or view with IsViewObject and
 * hands each one to BackupTable. BackupTable emits DROP and CREATE text, then builds INSERT
 * statements row by row through AppendRowValues and AppendFieldValue. The option fields that shape
 * the output are set through SetProp by numeric id.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Devart;
using Devart.MyDac;

namespace Devart.MyDac
{
	/// <summary>
	/// Dump processor for MySQL. The option fields below are set through SetProp and GetProp, then
	/// read while statements are generated; FQuery is reused for every SHOW, COUNT and SELECT
	/// statement, so each step overwrites its SQL text.
	/// </summary>
	[TUnitName("Devart.MyDac.MyServicesUni")]
	public class TCustomMyDumpProcessor : Devart.Dac.TDADumpProcessor
	{
		/// <summary>The class reference the UniDAC MySQL provider names.</summary>
		public class CustomMyDumpProcessorClass : Devart.Dac.TDADumpProcessor.DADumpProcessorClass
		{
		    public static CustomMyDumpProcessorClass Default = new CustomMyDumpProcessorClass();
		    public CustomMyDumpProcessorClass() { FInstanceTypeHandle = typeof(TCustomMyDumpProcessor).TypeHandle; }
		}

		
		protected internal bool FBackupTables;
		
		protected internal bool FBackupViews;
		
		protected internal bool FBackupData;
		
		protected internal bool FAddLock;
		
		protected internal bool FDisableKeys;
		
		protected internal bool FHexBlob;
		
		protected internal bool FUseExtSyntax;
		
		protected internal bool FUseDelayedIns;
		
		/// <summary>
		/// Set by AddSettings and read again by RestoreSettings, so RestoreSettings relies on
		/// AddSettings having run first on this instance.
		/// </summary>
		protected internal string FCharset;
		
		/// <summary>
		/// Rows per BEGIN/COMMIT batch; zero or less emits no transaction statements at all.
		/// </summary>
		protected internal int FCommitBatchSize;
		
		/// <summary>
		/// Picks the statement verb in BackupTable: INSERT, INSERT IGNORE or REPLACE, each with an
		/// optional DELAYED form.
		/// </summary>
		protected internal _TMyInsertType FInsertType;
		
		protected internal bool FFieldsAsString;
		
		/// <summary>
		/// Builds the scratch query used for dumping: read-only, unidirectional and without a
		/// record-count query or long strings, with three record-set properties forced to false
		/// before it is returned.
		/// </summary>
		public override Devart.Dac.TCustomDADataSet CreateQuery()
		{
			Devart.Dac.TCustomDADataSet query = this.GetConnection().CreateDataSet();
			Devart.Dac.TDBAccessUtils.CheckConnection(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Ibc, query);
			query.ReadOnly = true;
			query.UniDirectional = true;
			Devart.Dac.TDBAccessUtils.GetIRecordSet(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Ibc, query).SetProp(1006, (object) Borland.Vcl.VariantHelper.op_Implicit(false));
			query.Options.QueryRecCount = false;
			query.Options.LongStrings = false;
			Devart.Dac.TDBAccessUtils.GetIRecordSet(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Ibc, query).SetProp(1015, (object) Borland.Vcl.VariantHelper.op_Implicit(false));
			Devart.Dac.TDBAccessUtils.GetIRecordSet(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Ibc, query).SetProp(1014, (object) Borland.Vcl.VariantHelper.op_Implicit(false));
			return query;
		}
		
		protected internal override void AddSettings()
		{
			// The charset is "utf8" when connection property 1018 is true; otherwise it is the
			// text of property 1009.
			TMySQLConnection connection = Devart.Dac.TDBAccessUtils.GetIConnection(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Ibc, this.GetConnection()) as TMySQLConnection;
			object propValue;
			connection.GetProp(1018, out propValue);
			if (Borland.Vcl.VariantHelper.op_Implicit(propValue))
			{
				this.FCharset = "utf8";
			}
			else
			{
				connection.GetProp(1009, out propValue);
				this.FCharset = Borland.Vcl.VariantHelper.op_Implicit(propValue);
			}
			// The NAMES block runs only when the comparison of FCharset with the empty string is
			// nonzero, and RestoreSettings repeats the same test. The old client, results and
			// collation values are saved in session variables first so the restore block can put
			// them back.
			if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(this.FCharset, "") != 0)
			{
				Add("/*!40101 SET @OLD_CHARACTER_SET_CLIENT=@@CHARACTER_SET_CLIENT */;");
				Add("/*!40101 SET @OLD_CHARACTER_SET_RESULTS=@@CHARACTER_SET_RESULTS */;");
				Add("/*!40101 SET @OLD_COLLATION_CONNECTION=@@COLLATION_CONNECTION */;");
				Add(string.Concat("/*!40101 SET NAMES ", FCharset, " */;"));
			}
			// Key checks are turned off so tables can be recreated and filled in any order despite
			// foreign keys. NO_AUTO_VALUE_ON_ZERO keeps dumped zeros in AUTO_INCREMENT columns
			// from being replaced by new ids. Both are saved first so RestoreSettings can undo
			// them under the same flag test.
			if (this.FBackupTables || this.FBackupData || this.FBackupViews)
			{
				Add("/*!40014 SET @OLD_FOREIGN_KEY_CHECKS=@@FOREIGN_KEY_CHECKS, FOREIGN_KEY_CHECKS=0 */;");
				Add("/*!40101 SET @OLD_SQL_MODE=@@SQL_MODE, SQL_MODE='NO_AUTO_VALUE_ON_ZERO' */;");
			}
		}
		
		protected internal override void RestoreSettings()
		{
			// Mirrors AddSettings in reverse order: key checks and SQL mode first, then the
			// charset variables, each under the same condition that emitted its save.
			if (this.FBackupTables || this.FBackupData || this.FBackupViews)
			{
				Add("/*!40014 SET FOREIGN_KEY_CHECKS=@OLD_FOREIGN_KEY_CHECKS */;");
				Add("/*!40101 SET SQL_MODE=@OLD_SQL_MODE */;");
			}
			if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(this.FCharset, "") != 0)
			{
				Add("/*!40101 SET CHARACTER_SET_CLIENT=@OLD_CHARACTER_SET_CLIENT */;");
				Add("/*!40101 SET CHARACTER_SET_RESULTS=@OLD_CHARACTER_SET_RESULTS */;");
				Add("/*!40101 SET COLLATION_CONNECTION=@OLD_COLLATION_CONNECTION */;");
			}
		}
		
		/// <summary>
		/// Dumps either every named object or the single custom query. The status dataset that
		/// IsViewObject opens lazily lives in statusState and is freed in the finally block,
		/// whether the dump finished or threw.
		/// </summary>
		static void BackupTablesAndViews([In] TCustomMyDumpProcessor Self, [In] ref DumpState state)
		{
			TableStatusState statusState = default(TableStatusState);
			statusState.MyQueryView = null;
			try
			{
				// When state.Query compares as zero against the empty string, objects are dumped
				// by name. Otherwise the custom query is dumped as one object at position 0,
				// treated as a table until BackupTable checks it.
				if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(state.Query, "") == 0)
				{
					Borland.Vcl.TStringList tableNames = null;
					try
					{
						tableNames = new Borland.Vcl.TStringList();
						bool namesFromServer;
						// With no tables configured, names come from the connection and are
						// quoted. Configured names are instead normalized with the owner's
						// QuoteNames option.
						if (Self.GetTables().Count == 0)
						{
							Self.GetConnection().GetTableNames(tableNames, false, false);
							namesFromServer = true;
						}
						else
						{
							tableNames.Assign(Self.GetTables());
							namesFromServer = false;
						}
						for (int index = 0; index < tableNames.Count; index++)
						{
							if (namesFromServer)
							{
								tableNames.set_Strings(index, Self.QuoteName(tableNames.get_Strings(index)));
							}
							else
							{
								tableNames.set_Strings(index, Self.SQLInfo().NormalizeName(tableNames.get_Strings(index), Self.FOwner.Options.QuoteNames, false));
							}
							// The Objects slot holds a boxed bool that is read back in the dump
							// loop. Passing the whole list lets the first call restrict its status
							// query to these names.
							tableNames.set_Objects(index, (object) IsViewObject(Self, ref statusState, ref state, tableNames.get_Strings(index), tableNames));
						}
						// The do-while runs exactly twice: viewPass false dumps tables, then
						// viewPass true dumps views, so a view's base tables come first in the
						// script.
						bool viewPass = false;
						do
						{
							for (int index = 0; index < tableNames.Count; index++)
							{
								bool isView = (bool) tableNames.get_Objects(index);
								if (isView == viewPass)
								{
									// A table passes when structure or data is requested, and a
									// view passes only when FBackupViews is set. For example, with
									// only FBackupData set, tables pass and views are skipped.
									if (Self.FBackupTables || Self.FBackupData || isView)
									{
										if (Self.FBackupViews || !isView)
										{
											string tableName = tableNames.get_Strings(index);
											Self.DoBackupProgress(tableName, index, tableNames.Count, 0);
											// TableCount is stored for BackupTable's own progress
											// calls.
											state.TableCount = tableNames.Count;
											BackupTable(ref statusState, ref state, Self, tableName, index, isView);
											Self.Add(string.Empty);
										}
									}
								}
							}
							viewPass = !viewPass;
						}
						while (viewPass);
					}
					finally
					{
						Borland.Delphi.TObjectHelper.Free(tableNames);
					}
				}
				else
				{
					state.TableCount = 1;
					BackupTable(ref statusState, ref state, Self, string.Empty, 0, false);
					Self.Add(string.Empty);
				}
			}
			finally
			{
				Borland.Delphi.TObjectHelper.Free(statusState.MyQueryView);
				// Closed here because BackupTable leaves FQuery open after its last statement.
				Self.FQuery.Close();
			}
		}
		
		protected internal override void BackupObjects([In] string Query)
		{
			// The state is shared by reference with every helper for this call. UseUnicode comes
			// from connection property 1018, the same property AddSettings reads.
			DumpState state = default(DumpState);
			state.Query = Query;
			state.IConnection = Devart.Dac.TDBAccessUtils.GetIConnection(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Ibc, this.GetConnection()) as TMySQLConnection;
			state.IConnection.GetProp(1018, out state.v);
			state.UseUnicode = Borland.Vcl.VariantHelper.op_Implicit(state.v);
			CheckQuery();
			// Nothing is written unless at least one of the three backup flags is set.
			if (this.FBackupTables || this.FBackupData || this.FBackupViews)
			{
				BackupTablesAndViews(this, ref state);
			}
		}
		
		public TCustomMyDumpProcessor(Devart.Dac.TDADump Owner) : base(Owner)
		{
			// Data backup is on by default; every other flag starts false.
			this.FBackupData = true;
		}
		
		/// <summary>
		/// Returns true only on servers with primary version 5 or higher and for a non-empty name.
		/// Older servers report every object as a table.
		/// </summary>
		static bool IsViewObject([In] TCustomMyDumpProcessor Self, [In] ref TableStatusState statusState, [In] ref DumpState state, [In] string TableName, [DefaultParameterValue(null)] Borland.Vcl.TStringList TablesList)
		{
			bool isView = false;
			if (state.IConnection.ServerPrimaryVer >= 5 && Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(TableName, "") != 0)
			{
				string databaseName, objectName;
				Devart.MyDac.Units.MyClassesUni.MySQLInfo.SplitObjectName(TableName, out databaseName, out objectName);
				databaseName = Devart.MyDac.Units.MyClassesUni.MySQLInfo.NormalizeName(databaseName, false, true);
				objectName = Devart.MyDac.Units.MyClassesUni.MySQLInfo.NormalizeName(objectName, false, true);
				// The status dataset is opened once per dump and reused for every lookup. Its
				// database and WHERE filter therefore come from the first name checked.
				if (((object) statusState.MyQueryView) == null)
				{
					statusState.MyQueryView = Self.GetConnection().CreateDataSet();
					statusState.MyQueryView.ReadOnly = true;
					// With no database part in the name, the database is taken from connection
					// property 38.
					if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(databaseName, "") == 0)
					{
						state.IConnection.GetProp(38, out state.v);
						databaseName = Borland.Vcl.VariantHelper.op_Implicit(state.v);
					}
					string sql = string.Concat("SHOW TABLE STATUS FROM ", Self.QuoteName(databaseName));
					// The NAME IN filter is built only when tables were configured and a list was
					// passed. For the list `a`, `b` it becomes WHERE NAME IN ('`a`','`b`'), with
					// each entry quoted by _QuotedStr.
					if (Self.GetTables().Count != 0 && TablesList != null && TablesList.Count > 0)
					{
						string whereClause = "WHERE NAME IN (";
						for (int index = 0; index < TablesList.Count; index++)
						{
							whereClause = string.Concat(whereClause, Devart.Dac.Units.CRFunctions._QuotedStr(TablesList.get_Strings(index), '\''));
							if (index == TablesList.Count - 1)
							{
								whereClause = string.Concat(whereClause, ")");
							}
							else
							{
								whereClause = string.Concat(whereClause, ",");
							}
						}
						sql = string.Concat(sql, "\r\n", whereClause);
					}
					statusState.MyQueryView.SQL.Text = sql;
					statusState.MyQueryView.Open();
				}
				// The match ignores case. A row whose Engine text compares as zero against the
				// empty string is taken as a view; a name that is not found stays a table.
				if (statusState.MyQueryView.LocateEx("Name", Borland.Vcl.VariantHelper.op_Implicit(objectName), Devart.Dac.TLocateExOptions.lxCaseInsensitive))
				{
					isView = Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(statusState.MyQueryView.FieldByName("Engine").AsString, "") == 0;
				}
			}
			return isView;
		}
		
		/// <summary>
		/// Writes the structure and/or data of one object. TableName may be replaced here by the
		/// custom query's first table or by a database-qualified name, and every later statement
		/// uses the new name.
		/// </summary>
		static void BackupTable([In] ref TableStatusState statusState, [In] ref DumpState state, [In] TCustomMyDumpProcessor Self, string TableName, int TableNum, bool IsView)
		{
			InsertState insertState = default(InsertState);
			System.Text.StringBuilder rowBuilder;
			int recordCount, dotPos, statementLength;
			string createSql, insertHeader = default(string);
			bool newStatement;
			string fieldList, selectSql, quotedObjectName = default(string), databaseName;
			bool nameQualified;
			object propValue;
			if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(state.Query, "") != 0)
			{
				Self.FQuery.SQL.Text = state.Query;
				// The always-false condition opens the query without rows, just to learn which
				// table it reads.
				Self.FQuery.AddWhere("0=1");
				Self.FQuery.Open();
				if (Devart.Dac.TDBAccessUtils.GetTablesInfo(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Ibc, Self.FQuery).Count > 0)
				{
					TableName = Self.QuoteName(Devart.Dac.TDBAccessUtils.GetTablesInfo(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Ibc, Self.FQuery)[0].TableName);
					IsView = IsViewObject(Self, ref statusState, ref state, TableName, null);
				}
			}
			// Structure goes out for tables when FBackupTables is set, and for views when
			// FBackupViews is set.
			if (Self.FBackupTables && !IsView || Self.FBackupViews && IsView)
			{
				nameQualified = false;
				dotPos = Borland.Delphi.Units.System.Pos(".", TableName);
				// When the name carries a database part that differs from connection property 38,
				// the name is rebuilt in backticks and nameQualified is set. The CREATE text then
				// gets the same qualified name.
				if (dotPos != 0)
				{
					databaseName = Self.SQLInfo().UnQuote(Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(TableName, 1, dotPos - 1));
					state.IConnection.GetProp(38, out propValue);
					if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(databaseName, Borland.Vcl.VariantHelper.op_Implicit(propValue)) != 0)
					{
						nameQualified = true;
						quotedObjectName = string.Concat("`", Self.SQLInfo().UnQuote(Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(TableName, dotPos + 1, (TableName != null ? TableName.Length : 0) - dotPos)), "`");
						TableName = string.Concat(new string[]{"`", databaseName, "`.", quotedObjectName});
					}
				}
				if (Self.FOwner.Options.GenerateHeader)
				{
					Self.AddLineToSQL(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Devart.MyDac.Units.MyConstsUni), "Devart.MyDac.MyConstsUni:SBHTableStruct"), new object[]{TableName});
				}
				if (Self.FOwner.Options.AddDrop)
				{
					if (IsView)
					{
						Self.Add(string.Concat("DROP VIEW IF EXISTS ", TableName, ";"));
					}
					else
					{
						Self.Add(string.Concat("DROP TABLE IF EXISTS ", TableName, ";"));
					}
				}
				// The second column of SHOW CREATE TABLE holds the statement text; its bare
				// newlines become CRLF to match the rest of the script.
				Self.FQuery.SQL.Text = string.Concat("SHOW CREATE TABLE ", TableName);
				Self.FQuery.Execute();
				createSql = string.Concat(Self.FQuery.Fields[1].AsString, ";");
				createSql = Borland.Vcl.Units.SysUtils.StringReplace(createSql, "\n", "\r\n", Borland.Vcl.TReplaceFlags.rfReplaceAll);
				if (nameQualified)
				{
					// Without flags, only the first occurrence of the backticked object name is
					// replaced with the qualified name.
					createSql = Borland.Vcl.Units.SysUtils.StringReplace(createSql, quotedObjectName, TableName, default(Borland.Vcl.TReplaceFlags));
				}
				Self.AddLineToSQL(createSql);
				Self.Add(string.Empty);
				Self.DoBackupProgress(TableName, TableNum, state.TableCount, 0);
			}
			if (Self.FBackupData && !IsView)
			{
				if (Self.FOwner.Options.GenerateHeader)
				{
					Self.AddLineToSQL(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Devart.MyDac.Units.MyConstsUni), "Devart.MyDac.MyConstsUni:SBHTableData"), new object[]{TableName});
				}
				// TRUNCATE replaces DROP when the data is dumped without structure, so existing
				// rows are cleared without losing the table.
				if (Self.FOwner.Options.AddDrop && !Self.FBackupTables)
				{
					Self.Add(string.Concat("TRUNCATE TABLE ", TableName, ";"));
				}
				Self.FQuery.SQL.Text = string.Concat("SELECT COUNT(*) FROM ", TableName);
				Self.FQuery.Execute();
				// The count scales the progress percentage. A count of zero skips the lock, key
				// and insert statements entirely.
				recordCount = Self.FQuery.Fields[0].AsInteger;
				Self.DoBackupProgress(TableName, TableNum, state.TableCount, 0);
				if (recordCount > 0)
				{
					// LOCK TABLES is left out with delayed inserts, and UNLOCK at the end uses the
					// same test so the pair stays matched.
					if (Self.FAddLock && !Self.FUseDelayedIns)
					{
						Self.Add(string.Concat("LOCK TABLES ", TableName, " WRITE;"));
					}
					if (Self.FDisableKeys)
					{
						Self.Add(string.Concat("/*!40000 ALTER TABLE ", TableName, " DISABLE KEYS */;"));
					}
					if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(state.Query, "") == 0)
					{
						selectSql = string.Concat("SELECT * FROM ", TableName);
					}
					else
					{
						selectSql = state.Query;
					}
					Self.FQuery.SQL.Text = selectSql;
					// FFieldsAsString is applied to record-set property 1005 only for this SELECT
					// and reset to false in the finally block.
					Devart.Dac.TDBAccessUtils.GetIRecordSet(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Ibc, Self.FQuery).SetProp(1005, (object) Borland.Vcl.VariantHelper.op_Implicit(Self.FFieldsAsString));
					Self.FQuery.Execute();
					fieldList = string.Empty;
					// Columns are named for a custom query or when CompleteInsert is set.
					// BuildFieldList also loads KeyAndDataFields, which AppendRowValues then
					// follows.
					if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(state.Query, "") != 0 || Self.FOwner.Options.CompleteInsert)
					{
						BuildFieldList(ref insertState, Self, ref fieldList);
					}
					switch (Self.FInsertType) {
						case _TMyInsertType._itInsert:
							{
								if (Self.FUseDelayedIns)
								{
									insertHeader = "INSERT DELAYED INTO ";
								}
								else
								{
									insertHeader = "INSERT INTO ";
								}
								break;
							}
						case _TMyInsertType._itInsertIgnore:
							{
								if (Self.FUseDelayedIns)
								{
									insertHeader = "INSERT DELAYED IGNORE INTO ";
								}
								else
								{
									insertHeader = "INSERT IGNORE INTO ";
								}
								break;
							}
						case _TMyInsertType._itReplaceInto:
							{
								if (Self.FUseDelayedIns)
								{
									insertHeader = "REPLACE DELAYED INTO ";
								}
								else
								{
									insertHeader = "REPLACE INTO ";
								}
								break;
							}
						default:
							{
								// Any other insert type reaches the helper with a text and a
								// position, and insertHeader keeps its default value.
								Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyServices.pas", 1893);
								break;
							}
					}
					// For example, INSERT IGNORE with columns a and b gives "INSERT IGNORE INTO
					// `t`(`a`, `b`) VALUES".
					if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(fieldList, "") == 0)
					{
						insertHeader = string.Concat(insertHeader, TableName, " VALUES");
					}
					else
					{
						insertHeader = string.Concat(new string[]{insertHeader, TableName, "(", fieldList, ") VALUES"});
					}
					if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(fieldList, "") != 0)
					{
						// Reloaded after Execute so the value order follows the same descriptors
						// as the column list.
						Devart.Dac.TDBAccessUtils.GetKeyAndDataFields(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Ibc, Self.FQuery, out insertState.KeyAndDataFields, false);
					}
					// Escaping mode and charset are read once per table and reused for every
					// value.
					state.IConnection.GetProp(1036, out propValue);
					insertState.NeedBackslashes = Borland.Vcl.VariantHelper.op_Implicit(propValue);
					state.IConnection.GetProp(1009, out propValue);
					insertState.Charset = Borland.Vcl.VariantHelper.op_Implicit(propValue);
					rowBuilder = new System.Text.StringBuilder();
					try
					{
						// Plain syntax writes one statement per row, such as INSERT INTO `t`
						// VALUES (1, 'x');.
						if (!Self.FUseExtSyntax)
						{
							while (!Self.FQuery.Eof)
							{
								// For example, RecNo 50 of 200 rows gives 50 * 100 / 200 = 25.0,
								// which goes through the helper and is cast to int.
								Self.DoBackupProgress(TableName, TableNum, state.TableCount, (int) Borland.Delphi.Units.System.__nc995c433d07adee8dfab3c3e((double) (Self.FQuery.RecNo * 100) / (double) recordCount));
								// Assuming RecNo is 1-based, a batch size of 3 on 5 rows gives
								// BEGIN before rows 1 and 4. The check after Next gives COMMIT on
								// reaching row 4, and again at Eof.
								if (Self.FCommitBatchSize > 0 && Self.FQuery.RecNo % Self.FCommitBatchSize == 1)
								{
									Self.Add("BEGIN;");
								}
								rowBuilder.Length = 0;
								rowBuilder.Append(insertHeader);
								rowBuilder.Append(" (");
								AppendRowValues(ref insertState, ref state, Self, rowBuilder);
								rowBuilder.Append(");");
								Self.Add(rowBuilder.ToString());
								Self.FQuery.Next();
								if (Self.FCommitBatchSize > 0)
								{
									if (Self.FQuery.RecNo % Self.FCommitBatchSize == 1 || Self.FQuery.Eof)
									{
										Self.Add("COMMIT;");
									}
								}
							}
						}
						else
						{
							// Extended syntax packs many rows into one statement. statementLength
							// starts at the header length plus 2, and each row adds its text
							// length plus 2 for its separator and line break.
							statementLength = 0;
							newStatement = true;
							while (!Self.FQuery.Eof)
							{
								Self.DoBackupProgress(TableName, TableNum, state.TableCount, (int) Borland.Delphi.Units.System.__nc995c433d07adee8dfab3c3e((double) (Self.FQuery.RecNo * 100) / (double) recordCount));
								if (newStatement)
								{
									if (Self.FCommitBatchSize > 0)
									{
										Self.Add("BEGIN;");
									}
									Self.Add(insertHeader);
									statementLength = (insertHeader != null ? insertHeader.Length : 0) + 2;
									newStatement = false;
								}
								rowBuilder.Length = 0;
								rowBuilder.Append("  (");
								AppendRowValues(ref insertState, ref state, Self, rowBuilder);
								rowBuilder.Append(')');
								Self.FQuery.Next();
								statementLength = statementLength + (rowBuilder.Length + 2);
								// A statement closes at the last row or when it grows past 16384
								// less twice the row length. With a 30-character header and
								// 100-character rows, 32 + 102k exceeds 16184 at k = 159, so about
								// 159 rows fit in each statement.
								if (Self.FQuery.Eof || statementLength > 16384 - 2 * rowBuilder.Length)
								{
									newStatement = true;
									rowBuilder.Append(';');
									if (Self.FCommitBatchSize > 0)
									{
										// The COMMIT goes in the same Add call as the closing row,
										// so every BEGIN is followed by its COMMIT.
										rowBuilder.Append("\r\nCOMMIT;");
									}
								}
								else
								{
									rowBuilder.Append(',');
								}
								Self.Add(rowBuilder.ToString());
							}
						}
					}
					finally
					{
						Borland.Delphi.TObjectHelper.Free(rowBuilder);
						Devart.Dac.TDBAccessUtils.GetIRecordSet(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Ibc, Self.FQuery).SetProp(1005, (object) Borland.Vcl.VariantHelper.op_Implicit(false));
					}
					if (Self.FDisableKeys)
					{
						Self.Add(string.Concat("/*!40000 ALTER TABLE ", TableName, " ENABLE KEYS */;"));
					}
					if (Self.FAddLock && !Self.FUseDelayedIns)
					{
						Self.Add("UNLOCK TABLES;");
					}
				}
			}
		}
		
		static void AppendRowValues([In] ref InsertState insertState, [In] ref DumpState state, [In] TCustomMyDumpProcessor Self, System.Text.StringBuilder CurrentRowSB)
		{
			RowBuildState rowState = default(RowBuildState);
			rowState.CurrentRowSB = CurrentRowSB;
			rowState.OldCurrentRowSBLen = rowState.CurrentRowSB.Length;
			// Without data descriptors, every field of the query is written in query order.
			// Otherwise only the descriptor fields are written, matching the column list.
			if ((insertState.KeyAndDataFields.DataFieldDescs != null ? insertState.KeyAndDataFields.DataFieldDescs.Length : 0) == 0)
			{
				int fieldCount = Self.FQuery.FieldCount;
				for (int index = 0; index < fieldCount; index++)
				{
					AppendFieldValue(ref insertState, ref state, Self, ref rowState, Self.FQuery.Fields[index]);
				}
			}
			else
			{
				int fieldCount = insertState.KeyAndDataFields.DataFieldDescs.Length;
				for (int index = 0; index < fieldCount; index++)
				{
					AppendFieldValue(ref insertState, ref state, Self, ref rowState, Self.FQuery.GetField(insertState.KeyAndDataFields.DataFieldDescs[index]));
				}
			}
		}
		
		/// <summary>
		/// Appends one SQL literal for Field to the current row. NULL values, hex output and the
		/// quoting rules of AppendValueToSQL are handled here.
		/// </summary>
		static unsafe void AppendFieldValue([In] ref InsertState insertState, [In] ref DumpState state, [In] TCustomMyDumpProcessor Self, [In] ref RowBuildState rowState, TField Field)
		{
			Borland.Delphi.AnsiString hexText = default(Borland.Delphi.AnsiString);
			byte[] rawBytes = default(byte[]), hexBytes = default(byte[]);
			// OldCurrentRowSBLen marks where this row's values begin. Only values after the first
			// get a ", " prefix, even though the header text is already in the builder.
			if (rowState.CurrentRowSB.Length > rowState.OldCurrentRowSBLen)
			{
				rowState.CurrentRowSB.Append(", ");
			}
			TMySQLFieldDesc fieldDesc;
			// A field of FQuery is looked up by object, and any other field by its name.
			if (System.Object.Equals(Field.DataSet, Self.FQuery))
			{
				fieldDesc = Self.FQuery.GetFieldDesc(Field) as TMySQLFieldDesc;
			}
			else
			{
				fieldDesc = Self.FQuery.GetFieldDesc(Field.FieldName) as TMySQLFieldDesc;
			}
			Devart.Dac.TBlob blob = null;
			// Blob-typed fields are passed on as their TBlob instead of the field variant.
			if ((Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc((object) Devart.Dac.TDBAccessUtils.GetIRecordSet(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Ibc, Self.FQuery)) as Devart.Dac.TCRRecordSet.RecordSetClass).IsBlobFieldType(fieldDesc.DataType))
			{
				blob = Devart.Dac.TMemDSUtils.GetBlob(Devart.Dac.TMemDSUtils.bly.fnt, Self.FQuery, fieldDesc);
			}
			object value = Borland.Vcl.Units.Variants.Unassigned();
			if (Field.IsNull)
			{
				rowState.CurrentRowSB.Append("NULL");
			}
			else
			{
				if (Self.FHexBlob)
				{
					// Under FHexBlob, data type 1 is written as hex only when binary, and data
					// type 13 always; every other type goes through AppendValueToSQL.
					if (fieldDesc.IsBinary && fieldDesc.DataType == 1 || fieldDesc.DataType == 13)
					{
						switch (fieldDesc.DataType) {
							case 1:
								{
									hexText.Data = Borland.Delphi.Units.System.ToAnsiText(Field.AsString);
									rawBytes = System.Text.Encoding.Default.GetBytes(Borland.Delphi.Units.System.__n295aa26e710f203661a48328(hexText.Data));
									// The buffer is twice the byte count because BinToHex writes
									// two hex characters per byte.
									hexBytes = new byte[(rawBytes != null ? rawBytes.Length : 0) << 1];
									Borland.Vcl.Units.Classes.BinToHex(rawBytes, 0, ref hexBytes, 0, rawBytes != null ? rawBytes.Length : 0);
									hexText.Data = Borland.Delphi.Units.System.ToAnsiText(System.Text.Encoding.Default.GetString(hexBytes));
									break;
								}
							case 13:
								{
									Devart.Dac.PPieceHeader piece = blob.FirstPiece();
									System.Text.StringBuilder hexBuilder = new System.Text.StringBuilder();
									try
									{
										// Walks the blob's piece chain. Each piece's data starts
										// right after its header, so piece.Used bytes are copied
										// from that offset.
										while (((System.IntPtr) piece) != System.IntPtr.Zero)
										{
											rawBytes = new byte[piece.Used];
											System.Runtime.InteropServices.Marshal.Copy(Devart.Dac.Units.CRFunctions.PtrOffset(((System.IntPtr) piece), sizeof(Devart.Dac.TPieceHeader)), rawBytes, 0, piece.Used);
											hexBytes = new byte[(rawBytes != null ? rawBytes.Length : 0) << 1];
											Borland.Vcl.Units.Classes.BinToHex(rawBytes, 0, ref hexBytes, 0, rawBytes != null ? rawBytes.Length : 0);
											hexBuilder.Append(System.Text.Encoding.Default.GetString(hexBytes));
											piece = piece.Next;
										}
										hexText.Data = Borland.Delphi.Units.System.ToAnsiText(hexBuilder.ToString());
									}
									finally
									{
										Borland.Delphi.TObjectHelper.Free(hexBuilder);
									}
									break;
								}
						}
						// For example, bytes 01 AB give 0x01AB. Empty content gives '' because a
						// bare 0x would not be a valid literal.
						if ((hexText.Data != null ? hexText.Data.Length : 0) > 0)
						{
							rowState.CurrentRowSB.Append("0x");
							rowState.CurrentRowSB.Append(Borland.Delphi.Units.System.__n295aa26e710f203661a48328(hexText.Data));
						}
						else
						{
							rowState.CurrentRowSB.Append("''");
						}
					}
					else
					{
						if (blob != null)
						{
							value = blob;
						}
						else
						{
							value = Field.AsVariant;
						}
						// The unicode flag is passed as true only for blob values on a connection
						// where UseUnicode is set.
						Devart.MyDac.Units.MyClassesUni.AppendValueToSQL(rowState.CurrentRowSB, fieldDesc.DataType, value, false, blob != null && state.UseUnicode, insertState.NeedBackslashes, state.IConnection.ServerPrimaryVer, insertState.Charset);
					}
				}
				else
				{
					if (blob != null)
					{
						value = blob;
					}
					else
					{
						value = Field.AsVariant;
					}
					Devart.MyDac.Units.MyClassesUni.AppendValueToSQL(rowState.CurrentRowSB, fieldDesc.DataType, value, false, blob != null && state.UseUnicode, insertState.NeedBackslashes, state.IConnection.ServerPrimaryVer, insertState.Charset);
				}
			}
		}
		
		/// <summary>
		/// Joins the quoted names of the data descriptors with ", ". For example, a and b give `a`,
		/// `b`. List is appended to, so callers pass it empty.
		/// </summary>
		static void BuildFieldList([In] ref InsertState insertState, [In] TCustomMyDumpProcessor Self, ref string List)
		{
			Devart.Dac.TDBAccessUtils.GetKeyAndDataFields(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Ibc, Self.FQuery, out insertState.KeyAndDataFields, false);
			int fieldCount = insertState.KeyAndDataFields.DataFieldDescs != null ? insertState.KeyAndDataFields.DataFieldDescs.Length : 0;
			for (int index = 0; index < fieldCount; index++)
			{
				insertState.FieldName = Self.QuoteName(insertState.KeyAndDataFields.DataFieldDescs[index].Name);
				if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(List, "") == 0)
				{
					List = insertState.FieldName;
				}
				else
				{
					List = string.Concat(List, ", ", insertState.FieldName);
				}
			}
		}
		
		static TCustomMyDumpProcessor()
		{
			// Forces the unit class's static constructor to run before this class is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.Units.MyServicesUni).TypeHandle);
		}
		
		/// <summary>
		/// Maps numeric property ids to option fields. An unknown id passes its text to the helper
		/// and returns false.
		/// </summary>
		public override bool SetProp(int Prop, [In] [Borland.Vcl.Variant] object Value)
		{
			bool result = true;
			switch (Prop) {
				case 104:
					{
						this.FBackupTables = Borland.Vcl.VariantHelper.op_Implicit(Value);
						break;
					}
				case 105:
					{
						this.FBackupViews = Borland.Vcl.VariantHelper.op_Implicit(Value);
						break;
					}
				case 106:
					{
						this.FBackupData = Borland.Vcl.VariantHelper.op_Implicit(Value);
						break;
					}
				case 108:
					{
						this.FAddLock = Borland.Vcl.VariantHelper.op_Implicit(Value);
						break;
					}
				case 109:
					{
						this.FDisableKeys = Borland.Vcl.VariantHelper.op_Implicit(Value);
						break;
					}
				case 110:
					{
						this.FHexBlob = Borland.Vcl.VariantHelper.op_Implicit(Value);
						break;
					}
				case 111:
					{
						this.FUseExtSyntax = Borland.Vcl.VariantHelper.op_Implicit(Value);
						break;
					}
				case 112:
					{
						this.FUseDelayedIns = Borland.Vcl.VariantHelper.op_Implicit(Value);
						break;
					}
				case 113:
					{
						this.FCommitBatchSize = Borland.Vcl.VariantHelper.op_Implicit(Value);
						break;
					}
				case 114:
					{
						// Cast directly rather than converted like the other ids, so Value must
						// hold a _TMyInsertType or the cast throws.
						this.FInsertType = (_TMyInsertType) Value;
						break;
					}
				case 1005:
					{
						this.FFieldsAsString = Borland.Vcl.VariantHelper.op_Implicit(Value);
						break;
					}
				default:
					{
						Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669(Borland.Vcl.Units.SysUtils.IntToStr(Prop), "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyServices.pas", 1433);
						result = false;
						break;
					}
			}
			return result;
		}
		
		/// <summary>
		/// Reads the same ids SetProp writes; unknown ids leave Value unchanged and return false.
		/// </summary>
		public override bool GetProp(int Prop, [Borland.Vcl.Variant] ref object Value)
		{
			bool result = true;
			switch (Prop) {
				case 104:
					{
						Value = Borland.Vcl.VariantHelper.op_Implicit(this.FBackupTables);
						break;
					}
				case 105:
					{
						Value = Borland.Vcl.VariantHelper.op_Implicit(this.FBackupViews);
						break;
					}
				case 106:
					{
						Value = Borland.Vcl.VariantHelper.op_Implicit(this.FBackupData);
						break;
					}
				case 108:
					{
						Value = Borland.Vcl.VariantHelper.op_Implicit(this.FAddLock);
						break;
					}
				case 109:
					{
						Value = Borland.Vcl.VariantHelper.op_Implicit(this.FDisableKeys);
						break;
					}
				case 110:
					{
						Value = Borland.Vcl.VariantHelper.op_Implicit(this.FHexBlob);
						break;
					}
				case 111:
					{
						Value = Borland.Vcl.VariantHelper.op_Implicit(this.FUseExtSyntax);
						break;
					}
				case 112:
					{
						Value = Borland.Vcl.VariantHelper.op_Implicit(this.FUseDelayedIns);
						break;
					}
				case 113:
					{
						Value = Borland.Vcl.VariantHelper.op_Implicit(this.FCommitBatchSize);
						break;
					}
				case 114:
					{
						Value = this.FInsertType;
						break;
					}
				case 1005:
					{
						Value = Borland.Vcl.VariantHelper.op_Implicit(this.FFieldsAsString);
						break;
					}
				default:
					{
						Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669(Borland.Vcl.Units.SysUtils.IntToStr(Prop), "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyServices.pas", 1465);
						result = false;
						break;
					}
			}
			return result;
		}
	}
}

namespace Devart.MyDac
{
	/// <summary>
	/// How a record is locked: at once with an exclusive row lock, or delayed with a shared one.
	/// </summary>
	public enum TLockRecordTypeI { ilrImmediately, ilrDelayed }

	/// <summary>
	/// Dataset service of the MySQL engine: its SQL generator and updater, the lock type and the
	/// MySQL connection they work on.
	/// </summary>
	[TUnitName("Devart.MyDac.MyServicesUni")]
	public class TCustomMyDataSetService : Devart.Dac.TDADataSetService
	{
		/// <summary>The class reference the UniDAC MySQL provider names.</summary>
		public class CustomMyDataSetServiceClass : Devart.Dac.TDADataSetService.DataSetServiceFactory
		{
		    public static CustomMyDataSetServiceClass Default = new CustomMyDataSetServiceClass();
		    public CustomMyDataSetServiceClass() { FInstanceTypeHandle = typeof(TCustomMyDataSetService).TypeHandle; }
		    public override object CreateInstance(Devart.Dac.TMemDataSet AOwner) { return new TCustomMyDataSetService(AOwner); }
		}

		protected internal TLockRecordTypeI FLockType;

		public TCustomMyDataSetService(Devart.Dac.TMemDataSet AOwner) : base(AOwner)
		{
		}

		/// <summary>
		/// The base class calls this to create the updater, which receives this service.
		/// </summary>
		protected internal override void CreateDataSetUpdater()
		{
			SetDataSetUpdater(new TCustomMyDataSetUpdater(this));
		}

		protected internal override void CreateSQLGenerator()
		{
			SetSQLGenerator(new TCustomMySQLGenerator(this));
		}

		/// <summary>
		/// The first AUTO_INCREMENT column of the updating table (null when none): after an insert
		/// the updater gives it the connection's last insert id.
		/// </summary>
		protected internal override Devart.Dac.TCRFieldDesc DetectIdentityField()
		{
			Devart.Dac.TCRRecordSet RecordSet = GetIRecordSet();
			for (int i = 0; i < RecordSet.FieldCount; i++)
				if (RecordSet.Fields[i] is Devart.Dac.TCRFieldDesc Field && Field.IsAutoIncrement && object.Equals(Field.TableInfo, UpdatingTableInfo))
					return Field;
			return null;
		}

		/// <summary>The AUTO_INCREMENT column is written like the others when given a value.</summary>
		protected internal override bool IdentityFieldIsData()
		{
			return true;
		}

		/// <summary>
		/// The cast throws InvalidCastException if the base connection is not a TMySQLConnection.
		/// </summary>
		public new TMySQLConnection GetIConnection()
		{
			return (TMySQLConnection)base.GetIConnection();
		}
	}

	/// <summary>
	/// Per-call dump state passed by reference to the helpers. v is scratch space for GetProp
	/// results, and TableCount feeds the progress calls.
	/// </summary>
	internal struct DumpState
	{
		public string Query;
		public TMySQLConnection IConnection;
		public object v;
		public bool UseUnicode;
		public int TableCount;
	}

	/// <summary>
	/// Holds the lazily opened SHOW TABLE STATUS dataset. It stays null until IsViewObject first
	/// needs it.
	/// </summary>
	internal struct TableStatusState
	{
		public Devart.Dac.TCustomDADataSet MyQueryView;
	}

	/// <summary>
	/// Per-table insert settings. KeyAndDataFields is filled by BuildFieldList or by
	/// GetKeyAndDataFields, and FieldName is scratch space for each column name.
	/// </summary>
	internal struct InsertState
	{
		public Devart.Dac.TKeyAndDataFields KeyAndDataFields;
		public bool NeedBackslashes;
		public string Charset;
		public string FieldName;
	}

	/// <summary>
	/// Per-row builder plus the length it had when the row's values started, used for separator
	/// placement.
	/// </summary>
	internal struct RowBuildState
	{
		public System.Text.StringBuilder CurrentRowSB;
		public int OldCurrentRowSBLen;
	}
}

namespace Devart.MyDac.Units
{
	[TUnitName("Devart.MyDac.MyServicesUni")]
	public sealed class MyServicesUni
	{
	}
}
