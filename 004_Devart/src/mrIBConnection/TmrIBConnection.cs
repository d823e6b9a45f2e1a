/*
 * Adapts the generic connection base to the Borland VCL IB database components. TmrIBConnection
 * owns one TIBDatabase (FIBDatabase) that every operation shares: AffecterConnection configures it
 * from name/value parameters, and Open and Close connect or disconnect it. Schema operations
 * create short-lived TIBSQL or TIBTable objects, each with its own TIBTransaction bound to that
 * database, and free them when done. Index and primary-key creation instead runs through a
 * TmrIBQuery from CreerQuery, whose private transaction is started and committed once per
 * statement. The nested ConnectionFactory builds instances for the base class's factory mechanism.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using mrChamp;
using mrChampBI;
using mrCommun;
using mrConnection;
using mrConnexion;
using mrModele;
using mrResourceString;
using mrTable;

namespace mrIBConnection
{
	[TUnitName("mrIBConnection")]
	public partial class TmrIBConnection : mrConnection.TmrConnection
	{
		// The fields of the class (the Delphi interface section, which the conversion left out),
		// declared from their uses.
		protected internal global::Borland.Vcl.TIBDatabase FIBDatabase;

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class ConnectionFactory : mrConnection.TmrConnection.ConnectionFactoryBase
		{
			/// <summary>
			/// Single factory instance, created by the static constructor below.
			/// </summary>
			public static ConnectionFactory fyq;
			public ConnectionFactory() : base()
			{
				// Records the concrete type this factory produces and links it to the base factory
				// chain through FClassParent.
				this.FInstanceTypeHandle = typeof(mrIBConnection.TmrIBConnection).TypeHandle;
				this.FClassParent = mrConnection.TmrConnection.ConnectionFactoryBase.fxv;
			}
			
			static ConnectionFactory()
			{
				ConnectionFactory.fyq = new mrIBConnection.TmrIBConnection.ConnectionFactory();
				// Forces TmrIBConnection's own static initialization to run as soon as the factory
				// is first touched.
				RuntimeHelpers.RunClassConstructor(typeof(mrIBConnection.TmrIBConnection).TypeHandle);
			}
			
			public override object CreateInstance(System.ComponentModel.Component aOwner)
			{
				object Result;
				Result = new mrIBConnection.TmrIBConnection(aOwner);
				return Result;
			}
			
			/// <summary>
			/// Unlike the owner overload, this constructor creates no FIBDatabase for the new
			/// instance.
			/// </summary>
			public override object CreateInstance()
			{
				object Result;
				Result = new mrIBConnection.TmrIBConnection();
				return Result;
			}
		}
		
		/// <summary>
		/// Runs one DDL statement in a dedicated transaction. On failure it shows the message,
		/// rolls back and rethrows. Both helper objects are freed in every case.
		/// </summary>
		protected internal override void InterneCreerTableBD(string aTexteSQL)
		{
			Borland.Vcl.TIBTransaction tempLocalTransaction = default(Borland.Vcl.TIBTransaction);
			Borland.Vcl.TIBSQL mrSql = new Borland.Vcl.TIBSQL(this);
			mrSql.Database = FIBDatabase;
			tempLocalTransaction = new Borland.Vcl.TIBTransaction(this);
			tempLocalTransaction.DefaultDatabase = FIBDatabase;
			mrSql.Transaction = tempLocalTransaction;
			try
			{
				mrSql.SQL.Text = aTexteSQL;
				// The TIBSQL executes inside this transaction, so the transaction must be started
				// before ExecQuery and committed afterwards.
				tempLocalTransaction.StartTransaction();
				mrSql.ExecQuery();
				tempLocalTransaction.Commit();
			}
			catch (Exception e)
			{
				Exception Sal = e;
				mrCommun.Units.mrCommun.mrShowMessageTest(Sal.Message, false);
				tempLocalTransaction.Rollback();
				// Rethrowing after the rollback lets the caller see the original failure instead
				// of a silent no-op.
				throw;
			}
			finally
			{
				tempLocalTransaction.Free();
				mrSql.Free();
			}
		}
		
		/// <summary>
		/// Brings the table in line with the model. Visible, non-group fields are split into
		/// primary-key names and indexed fields. Fields already covered by an existing single-field
		/// index are removed from the to-create list. Unnamed indexes get generated names, and each
		/// CREATE INDEX is committed separately. Finally ALTER TABLE ADD PRIMARY KEY runs when the
		/// table has no primary index yet.
		/// </summary>
		protected internal override void InterneCreerIndexBDClePrimaire(TmrModele aModele, TStringList aIndexList, TMajLabelIndex aMajLabelIndex)
		{
			int mrChampBI = 0;
			int mysuccL = 0;
			TmrChampBIList aMrChampBIIndexList = new TmrChampBIList();
			Borland.Vcl.TIBTable mrSqlClePrimaire = new Borland.Vcl.TIBTable(this);
			mrSqlClePrimaire.Database = FIBDatabase;
			mrSqlClePrimaire.TableName = aModele.NomTableSQL(true);
			TmrIBQuery lMrSql = (TmrIBQuery) CreerQuery();
			string lStrClePrimaire = null;
			string lSQL = null;
			bool tamponclePrimaire = false;
			TStringList aClePrimaireList = new TStringList();
			try
			{
				// The TIBTable needs a transaction so that IndexDefs.Update can read the table's
				// metadata.
				Borland.Vcl.TIBTransaction tempLocalTransaction = new Borland.Vcl.TIBTransaction(this);
				tempLocalTransaction.DefaultDatabase = FIBDatabase;
				mrSqlClePrimaire.Transaction = tempLocalTransaction;
				for (mrChampBI = 0; mrChampBI <= (aModele.mrChampBIList.Count - 1); mrChampBI++)
				{
					// Groups and invisible fields are skipped. A primary-key field is never also
					// queued as an index, because of the else branch.
					if (!aModele.mrChampBIList[mrChampBI].IsGroupe && aModele.mrChampBIList[mrChampBI].IsVisible)
					{
						// la clé primaire
						if (aModele.mrChampBIList[mrChampBI].IsClePrimaire)
						{
							aClePrimaireList.Add(aModele.mrChampBIList[mrChampBI].NomSQL);
						}
						else
						{
							// les index
							if (aModele.mrChampBIList[mrChampBI].IsIndex)
							{
								aMrChampBIIndexList.Add(aModele.mrChampBIList[mrChampBI]);
							}
						}
					}
				}
				
				// Récup des Indexes
				try
				{
					// Reloads the index definitions currently present in the database for this
					// table.
					mrSqlClePrimaire.IndexDefs.Update();
					for (mrChampBI = 0; mrChampBI <= (mrSqlClePrimaire.IndexDefs.Count - 1); mrChampBI++)
					{
						// Any existing primary index suppresses the ADD PRIMARY KEY step further
						// down.
						if ((mrSqlClePrimaire.IndexDefs[mrChampBI].Options & TIndexOptions.ixPrimary) != 0)
						{
							tamponclePrimaire = true;
						}
						else
						{
							// Walks backwards so that Delete does not shift entries not yet
							// visited. Only the first matching field is removed. The comparison is
							// case-sensitive against the upper-cased Fields: an index on "code"
							// becomes "CODE" and matches NomSQL "CODE" but not "Code". An index
							// over several fields ("A;B") never matches a single field.
							for (mysuccL = aMrChampBIIndexList.Count - 1; mysuccL >= 0; mysuccL--)
							{
								if (System.String.Compare(aMrChampBIIndexList[mysuccL].NomSQL, SysUtils.UpperCase(mrSqlClePrimaire.IndexDefs[mrChampBI].Fields)) == 0)
								{
									if (System.String.IsNullOrEmpty(aMrChampBIIndexList[mysuccL].NomIndex))
									{
										// An existing index name is written back onto the model's
										// field only when the model has no name of its own.
										aMrChampBIIndexList[mysuccL].NomIndex = mrSqlClePrimaire.IndexDefs[mrChampBI].Name;
									}
									aMrChampBIIndexList.Delete(mysuccL);
									break;
								}
							}
						}
					}
				}
				catch (Exception e)
				{
					// A failure here is only reported. The method then carries on with the
					// unfiltered list and tries to create every indexed field's index.
					Exception Sal = e;
					mrCommun.Units.mrCommun.mrShowMessageTest("Erreur lors de la récupération des indexes\r\n" + Sal.Message, false);
				}
				
				// 1ère etape
				
				// s'il existe des index sans nom
				for (mrChampBI = 0; mrChampBI <= (aMrChampBIIndexList.Count - 1); mrChampBI++)
				{
					if (System.String.IsNullOrEmpty(aMrChampBIIndexList[mrChampBI].NomIndex))
					{
						// The generated name avoids those already in aIndexList. Adding it back
						// keeps the next generated name from repeating it.
						aMrChampBIIndexList[mrChampBI].NomIndex = TmrChampBI.ClassNouveauNomIndex(TmrChampBI.ClassFactory.fwu, aModele.GetNomTableSQLPourIndex(), aIndexList, false);
						aIndexList.Add(aMrChampBIIndexList[mrChampBI].NomIndex);
					}
	
					if (aMajLabelIndex != null)
					{
						aMajLabelIndex(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_Indexation, new System.Object[]{aMrChampBIIndexList[mrChampBI].NomSQL}));
					}
	
					mrCommun.Units.mrCommun.mrShowMessageTest(
						"CREATE INDEX " + aMrChampBIIndexList[mrChampBI].NomIndex + " ON " + aModele.NomTableSQL(true) + " (" + aMrChampBIIndexList[mrChampBI].NomSQL + ")"
						, false);
	
					lMrSql.SetSQL(
						"CREATE INDEX " + aMrChampBIIndexList[mrChampBI].NomIndex + " ON " + aModele.NomTableSQL(true) + " (" + aMrChampBIIndexList[mrChampBI].NomSQL + ")"
						);
					// Each index gets its own transaction and commit. An exception here leaves the
					// indexes created earlier committed, skips the primary key, and reaches the
					// finally block.
					lMrSql.IBTransaction.StartTransaction();
					lMrSql.IBQuery.ExecSQL();
					lMrSql.IBTransaction.Commit();
				}
	
				// Clé Primaire
				lSQL = "";
				// The key is added only when no primary index exists and the model declares at
				// least one key field.
				if ((object) aModele != null && !tamponclePrimaire && aClePrimaireList.Count > 0)
				{
					// Joins the key columns with commas, e.g. ["ID", "ANNEE"] gives "ID, ANNEE".
					for (mrChampBI = 0; mrChampBI <= (aClePrimaireList.Count - 1); mrChampBI++)
					{
						if (mrChampBI != 0)
						{
							lSQL = lSQL + ", ";
						}
						lSQL = lSQL + aClePrimaireList.get_Strings(mrChampBI);
					}
	
					if (System.String.Compare(lSQL, "") != 0)
					{
						if (aMajLabelIndex != null)
						{
							aMajLabelIndex(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_CreationClePrimaire, new System.Object[]{lSQL}));
						}
	
						string tempLocalSQL = "ALTER TABLE " + aModele.NomTableSQL(true) + " ADD PRIMARY KEY (" + lSQL + ")";
						lMrSql.SetSQL(tempLocalSQL);
						lMrSql.IBTransaction.StartTransaction();
						try
						{
							lMrSql.IBQuery.ExecSQL();
							lMrSql.IBTransaction.Commit();
						}
						catch (Exception e)
						{
							Exception Sal = e;
							mrCommun.Units.mrCommun.mrShowMessageTest("Interne : Une clé primaire existe déjà ou a la valeur 'null'\r\n" + Sal.Message, false);
							// A case-sensitive search for "duplicate" in the server message
							// selects the non-unique-value error. Any other failure gets the
							// generic key-creation error. Both carry the original message.
							if (Borland.Delphi.Units.System.Pos("duplicate", Sal.Message) != 0)
							{
								throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ValeurNonUnique, Sal.Message);
							}
							else
							{
								throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ProblemeCreationClePrimaire, Sal.Message);
							}
						}
					}
				}
			}
			finally
			{
				// Releases the metadata table and the query whichever way the method exits.
				mrSqlClePrimaire.Close();
				mrSqlClePrimaire.Free();
				lMrSql.Liberer();
			}
			
		}
		
		public TmrIBConnection(Component aOwner) : base(aOwner)
		{
			// The database component is owned by this connection and freed in Liberer.
			FIBDatabase = new Borland.Vcl.TIBDatabase(this);
		}
		
		public TmrIBConnection()
		{
		}
		
		[BrowsableAttribute(true)]
		public Borland.Vcl.TIBDatabase IBDataBase
		{get{ return FIBDatabase; }}
		
		/// <summary>
		/// Frees the database component before the base cleanup runs.
		/// </summary>
		public override void Liberer()
		{
			FIBDatabase.Free();
			base.Liberer();
		}
		
		/// <summary>
		/// Hooked as the BeforeOpen handler by RemplirChampList when the owner reports SQL Server.
		/// It does nothing here.
		/// </summary>
		public override void SQLTableBeforeOpen(TDataSet aDataSet)
		{
		}
		
		public override bool IsConnected()
		{
			bool Result;
			Result = FIBDatabase.Connected;
			return Result;
		}
		
		/// <summary>
		/// This connection type never reports itself as SQL Server.
		/// </summary>
		public override bool IsRallaNia_SQLServeur()
		{
			bool Result;
			Result = false;
			return Result;
		}
		
		/// <summary>
		/// This connection type never reports itself as MySQL.
		/// </summary>
		public override bool IsRallaNia_MySQL()
		{
			bool Result;
			Result = false;
			return Result;
		}
		
		/// <summary>
		/// Fills the list with the database's table names. The false argument leaves system tables
		/// out.
		/// </summary>
		public override void RafraichirNomTableListClassique(TStringList aListe)
		{
			FIBDatabase.GetTableNames(aListe, false);
		}
		
		/// <summary>
		/// Opening only when disconnected avoids reconnecting an already open database.
		/// </summary>
		public override void Open()
		{
			if (!IsConnected())
			{
				FIBDatabase.Open();
			}
		}
		
		public override void Close()
		{
			if (IsConnected())
			{
				FIBDatabase.Close();
			}
		}
		
		/// <summary>
		/// Closes first so the new settings apply on the next Open. LoginPrompt is off, so
		/// credentials come only from aParametre. Optional keys are applied only when non-empty. A
		/// non-numeric SQLDialect makes StrToInt raise.
		/// </summary>
		public override void AffecterConnection(TStringList aParametre, string aCoucheDBExpress)
		{
			FIBDatabase.Close();
			FIBDatabase.LoginPrompt = false;
			FIBDatabase.DatabaseName = aParametre.get_Values("Database");
			FIBDatabase.Params.set_Values("user_name", aParametre.get_Values("User_name"));
			FIBDatabase.Params.set_Values("password", aParametre.get_Values("Password"));
			if (!System.String.IsNullOrEmpty(aParametre.get_Values("ServerCharSet")))
			{
				FIBDatabase.Params.set_Values("lc_ctype", aParametre.get_Values("ServerCharSet"));
			}
			if (!System.String.IsNullOrEmpty(aParametre.get_Values("SQLDialect")))
			{
				FIBDatabase.SQLDialect = SysUtils.StrToInt(aParametre.get_Values("SQLDialect"));
			}
		}
		
		
		
		/// <summary>
		/// Drops the table, appending the owner's ParametreDropTable syntax. The owner must be a
		/// TmrConnexion or the cast throws. Errors are shown and rolled back, then turned into a
		/// false result rather than rethrown.
		/// </summary>
		public override bool SupprimerTableBD(string aNomTableBD)
		{
			Borland.Vcl.TIBTransaction aTransaction = null;
			Borland.Vcl.TIBSQL mrSql = new Borland.Vcl.TIBSQL(this);
			mrSql.Database = FIBDatabase;
			aTransaction = new Borland.Vcl.TIBTransaction(this);
			aTransaction.DefaultDatabase = FIBDatabase;
			mrSql.SQL.Text = "DROP TABLE " + aNomTableBD + " " + ((TmrConnexion) Borland.Vcl.TComponentHelper.get_Owner(this)).SyntaxeSQL.ParametreDropTable;
			mrSql.Transaction = aTransaction;
			aTransaction.Active = true;
			bool Result = false;
			try
			{
				// Result is optimistically true and is reset to false in the catch if execution or
				// commit fails.
				Result = true;
				mrSql.ExecQuery();
				aTransaction.Commit();
			}
			catch (Exception e)
			{
				Exception Sal = e;
				mrCommun.Units.mrCommun.mrShowMessageTest(Sal.Message, false);
				Result = false;
				aTransaction.Rollback();
			}
			aTransaction.Free();
			mrSql.Free();
			return Result;
		}
		
		
		
		/// <summary>
		/// Drops indexes of a table. With aIsToutSupprimer false, it keeps the indexes that match
		/// the model and returns false when the primary key does not match the model's key fields.
		/// In that case nothing is dropped. Every remaining index name is then dropped one by one.
		/// In full mode, a known primary-key constraint is dropped afterwards. Drop failures are
		/// only reported and do not change Result.
		/// </summary>
		public override bool SupprimerIndexBD(string aNomTableBD, TmrModele aModele, [In] bool aIsToutSupprimer)
		{
			string StrIndexPrimaryKey = null;
			int aTableMrChampBI = 0;
			Borland.Vcl.TIBTable aTable = null;
			int mrIndex = 0;
			Borland.Vcl.TIBSQL mrSqlIndex = null;
			bool Result = true;
			TStrings aIndex = new TStringList();
			aTable = new Borland.Vcl.TIBTable(this);
			aTable.Database = FIBDatabase;
			aTable.TableName = aNomTableBD;
			Borland.Vcl.TIBTransaction tempLocalTransaction = new Borland.Vcl.TIBTransaction(this);
			try
			{
				tempLocalTransaction.DefaultDatabase = FIBDatabase;
				aTable.Transaction = tempLocalTransaction;
				aTable.GetIndexNames(aIndex);
				if (!aIsToutSupprimer)
				{
					// mrCount is incremented only when a primary index is found. A table without
					// one, checked against a model that has key fields, therefore ends with
					// mrCount 0 and returns false at the check after the loop.
					int nbClePrimaire = aModele.CountChampClePrimaire();
					int mrCount = 0;
					for (mrIndex = 0; mrIndex <= (aTable.IndexDefs.Count - 1); mrIndex++)
					{
						if ((aTable.IndexDefs[mrIndex].Options & Borland.Vcl.TIndexOptions.ixPrimary) != 0)
						{
							StrIndexPrimaryKey = aTable.IndexDefs[mrIndex].Name;
							mrCount = 0;
							// The primary index is taken off the drop list, so in this mode it is
							// never dropped by DROP INDEX.
							aIndex.Delete(aIndex.IndexOf(aTable.IndexDefs[mrIndex].Name));
							string aTableListClePrimaire = "";
							for (aTableMrChampBI = 0; aTableMrChampBI <= (aModele.mrChampBIList.Count - 1); aTableMrChampBI++)
							{
								if (aModele.mrChampBIList[aTableMrChampBI].IsClePrimaire)
								{
									mrCount++;
									if (System.String.Compare(aTableListClePrimaire, "") != 0)
									{
										aTableListClePrimaire = aTableListClePrimaire + ";";
									}
									aTableListClePrimaire = aTableListClePrimaire + aModele.mrChampBIList[aTableMrChampBI].NomSQL;
								}
							}
							
							// The model's key fields are joined with ";" and compared
							// case-insensitively to Fields. For example, ID and ANNEE give
							// "ID;ANNEE", which matches "id;annee". Any mismatch returns false
							// through one branch or the other.
							if (SysUtils.SameText(aTableListClePrimaire, aTable.IndexDefs[mrIndex].Fields))
							{
								continue;
							}
							else
							{
								if (System.String.Compare(aTableListClePrimaire, "") != 0)
								{
									Result = false;
									return Result;
								}
							}
							Result = false;
							return Result;
						}
						else
						{
							for (aTableMrChampBI = 0; aTableMrChampBI <= (aModele.mrChampBIList.Count - 1); aTableMrChampBI++)
							{
								// A secondary index is kept when it covers an indexed model field
								// and the model's NomIndex is empty or equal to the index name. If
								// the names differ, the index stays on the list and is dropped.
								if (SysUtils.SameText(SysUtils.LowerCase(aModele.mrChampBIList[aTableMrChampBI].NomSQL), SysUtils.LowerCase(aTable.IndexDefs[mrIndex].Fields)) && aModele.mrChampBIList[aTableMrChampBI].IsIndex)
								{
									if (!System.String.IsNullOrEmpty(aModele.mrChampBIList[aTableMrChampBI].NomIndex) && !SysUtils.SameText(SysUtils.LowerCase(aModele.mrChampBIList[aTableMrChampBI].NomIndex), SysUtils.LowerCase(aTable.IndexDefs[mrIndex].Name)))
									{
										break;
									}
									else
									{
										aIndex.Delete(aIndex.IndexOf(aTable.IndexDefs[mrIndex].Name));
										break;
									}
								}
							}
						}
					}
					if (mrCount != nbClePrimaire)
					{
						Result = false;
						return Result;
					}
				}
				
				// Ends the transaction used to read metadata, so the shared local transaction can
				// be started again for each drop.
				if (aTable.Transaction.InTransaction)
				{
					aTable.Transaction.Rollback();
				}
				
				if (aIndex.Count > 0)
				{
					mrSqlIndex = new Borland.Vcl.TIBSQL(this);
					mrSqlIndex.Transaction = tempLocalTransaction;
					for (mrIndex = 0; mrIndex <= (aIndex.Count - 1); mrIndex++)
					{
						try
						{
							mrSqlIndex.Database = FIBDatabase;
							mrSqlIndex.SQL.Text = "DROP INDEX " + aIndex.get_Strings(mrIndex);
							mrSqlIndex.Transaction.StartTransaction();
							mrSqlIndex.ExecQuery();
							mrSqlIndex.Transaction.Commit();
						}
						catch (Exception e)
						{
							Exception Sal = e;
							mrCommun.Units.mrCommun.mrShowMessageTest("Pb de suppression d'un index\r\n" + Sal.Message, false);
							mrSqlIndex.Transaction.Rollback();
							// When no primary index was identified and a drop fails mentioning
							// "primary key", that index name is kept as the constraint to drop
							// later.
							if (System.String.IsNullOrEmpty(StrIndexPrimaryKey) && Borland.Delphi.Units.System.Pos("primary key", SysUtils.LowerCase(Sal.Message)) != 0)
							{
								StrIndexPrimaryKey = aIndex.get_Strings(mrIndex);
							}
						}
					}
					mrSqlIndex.Free();
				}
				// The constraint is removed only in full-removal mode, after all index drops have
				// been attempted.
				if ((object) aModele != null && aIsToutSupprimer && !System.String.IsNullOrEmpty(StrIndexPrimaryKey))
				{
					mrSqlIndex = new Borland.Vcl.TIBSQL(this);
					mrSqlIndex.Database = FIBDatabase;
					// This TIBSQL uses the same local transaction as the index drops.
					mrSqlIndex.Transaction = tempLocalTransaction;
					string StrSql = "ALTER TABLE " + aModele.NomTableSQL(true) + " DROP CONSTRAINT " + StrIndexPrimaryKey;
					try
					{
						mrSqlIndex.SQL.Text = StrSql;
						mrSqlIndex.Transaction.StartTransaction();
						mrSqlIndex.ExecQuery();
						mrSqlIndex.Transaction.Commit();
						mrSqlIndex.Free();
					}
					catch (Exception e)
					{
						Exception Sal = e;
						// A failed constraint drop is rolled back and silently ignored. Result
						// keeps its current value.
						if ((object) mrSqlIndex.Transaction != null)
						{
							mrSqlIndex.Transaction.Rollback();
						}
						if ((object) mrSqlIndex != null)
						{
							mrSqlIndex.Free();
						}
					}
				}
			}
			finally
			{
				// Frees the local transaction, the table and the name list on every path, early
				// returns included.
				tempLocalTransaction.Free();
				aTable.Free();
				aIndex.Free();
			}
			return Result;
		}
		
		/// <summary>
		/// Opens the table and adds one TmrChamp per field definition, with its name, mapped type
		/// and size. The table and its transaction are released afterwards.
		/// </summary>
		public override void RemplirChampList(TmrTable aOwner, string aNomTable, TmrChampList aChampList)
		{
			Borland.Vcl.TIBTable aTable = new Borland.Vcl.TIBTable(this);
			aTable.Database = FIBDatabase;
			aTable.TableName = aNomTable;
			Borland.Vcl.TIBTransaction tempLocalTransaction = new Borland.Vcl.TIBTransaction(this);
			aTable.Transaction = tempLocalTransaction;
			tempLocalTransaction.DefaultDatabase = FIBDatabase;
			try
			{
				if (((TmrConnexion) Borland.Vcl.TComponentHelper.get_Owner(this)).IsSQLServer())
				{
					aTable.set_BeforeOpen(new TDataSetNotifyEvent(SQLTableBeforeOpen));
				}
				// Connects directly through the database component before the table is opened.
				FIBDatabase.Open();
				aTable.Open();
				int IndexT = 0;
				for (IndexT = 0; IndexT <= (aTable.FieldCount - 1); IndexT++)
				{
					aChampList.Add(new TmrChamp(aOwner, aChampList, aTable.FieldDefs[IndexT].Name, mrCommun.Units.mrCommun.AffecterTypeChamp(aTable.FieldDefs[IndexT].DataType), aTable.FieldDefs[IndexT].Size));
				}
			}
			finally
			{
				// Closes only if Open succeeded, so a failed open does not trigger a second error
				// in cleanup.
				if (aTable.Active)
				{
					aTable.Close();
				}
				aTable.Free();
				tempLocalTransaction.Free();
			}
		}
		
		/// <summary>
		/// Setting auto-commit has no effect for this connection.
		/// </summary>
		public override void AffecterAutoCommit(bool aIsAutoCommit)
		{
		}
		
		/// <summary>
		/// Each query carries its own transaction and must be released with Liberer by the caller.
		/// </summary>
		public override TmrQuery CreerQuery()
		{
			TmrQuery Result;
			Result = new TmrIBQuery(this, this);
			return Result;
		}
	}
}
