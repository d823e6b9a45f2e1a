/*
 * Wraps a Devart ODAC Oracle session behind the TmrConnection base, so callers can connect, list
 * tables and columns, create and drop tables, indexes and primary keys, run two probe queries and
 * build queries. AffecterConnection sets the session parameters before Open. Every helper query
 * and metadata reader in the class is bound to the one FOraConnection session the object owns.
 * Index creation reads the table's index metadata, skips fields that are already indexed, names
 * and creates the remaining indexes, then adds the primary key. A nested factory links to the base
 * connection factory and creates instances.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using Devart.Dac;
using Devart.Odac;
using mrChamp;
using mrChampBI;
using mrCommun;
using mrConnection;
using mrConnexion;
using mrModele;
using mrResourceString;
using mrTable;

namespace mrORAConnection
{
	[TUnitName("mrORAConnection")]
	public class TmrOraConnection : TmrConnection
	{
		/// <summary>
		/// Session owned by this component and freed in Liberer; TmrOraQuery reads it directly to
		/// bind its queries. Only the constructor taking an owner creates it, so the parameterless
		/// constructor leaves it null.
		/// </summary>
		internal TOraSession FOraConnection;

		static TmrOraConnection()
		{
			RuntimeHelpers.RunClassConstructor(typeof(mrORAConnection.Units.mrORAConnection).TypeHandle);
		}

		/// <summary>
		/// Runs one DDL statement on a throwaway query bound to the session. The query is freed in
		/// the finally block even when Prepare or ExecSQL throws.
		/// </summary>
		protected internal override void InterneCreerTableBD(string aTexteSQL)
		{
			TOraQuery tOraQuery = new TOraQuery(this);
			tOraQuery.Connection = this.FOraConnection;
			TOraQuery tOraQuery2 = tOraQuery;
			try
			{
				tOraQuery2.SQL.Text = aTexteSQL;
				tOraQuery2.Prepare();
				tOraQuery2.ExecSQL();
			}
			finally
			{
				tOraQuery2.Free();
			}
		}

		/// <summary>
		/// Sorts the model's visible, non-group fields into primary-key columns (tStrings) and
		/// indexed fields (tmrChampBIList). It removes fields already indexed in the database,
		/// issues CREATE INDEX for the rest, then adds one primary key over all key columns.
		/// aIndexList collects used index names so that generated names do not collide.
		/// </summary>
		protected internal override void InterneCreerIndexBDClePrimaire(mrModele.TmrModele aModele, TStringList aIndexList, TMajLabelIndex aMajLabelIndex)
		{
			int i;
			TmrChampBIList tmrChampBIList = new TmrChampBIList();
			TDAMetaData tDAMetaData = new TDAMetaData(this);
			tDAMetaData.Connection = this.FOraConnection;
			tDAMetaData.MetaDataKind = "IndexColumns";
			// Restricts the metadata to this table, using the same NomTableSQL(true) name that
			// appears in the generated DDL.
			tDAMetaData.Restrictions.set_Values("TABLE_NAME", aModele.NomTableSQL(true));
			TmrOraQuery tmrOraQuery = (TmrOraQuery)this.CreerQuery();
			TStrings tStrings = new TStringList();
			try
			{
				tDAMetaData.Open();
				int num = 0;
				int num2 = aModele.mrChampBIList.Count - 1;
				i = num;
				if (num2 >= i)
				{
					num2++;
					do
					{
						// A key field goes only to the key list, even if it is also flagged as an
						// index, because of the else-if. Example: A(key, index), B(index),
						// C(hidden, index) gives keys [A] and the pending index list [B].
						if (!aModele.mrChampBIList[i].IsGroupe && aModele.mrChampBIList[i].IsVisible)
						{
							if (aModele.mrChampBIList[i].IsClePrimaire)
							{
								tStrings.Add(aModele.mrChampBIList[i].NomSQL);
							}
							else if (aModele.mrChampBIList[i].IsIndex)
							{
								tmrChampBIList.Add((object)aModele.mrChampBIList[i]);
							}
						}
						i++;
					}
					while (i != num2);
				}
				// Drops from the pending list each field whose upper-cased column name already
				// appears in the table's index metadata. Both names are upper-cased before the
				// ordinal comparison. An empty NomIndex takes the existing index
				// name, but no CREATE INDEX is issued for that field.
				tDAMetaData.First();
				while (!tDAMetaData.Eof)
				{
					// The list is walked backward so that Delete(i) does not shift entries not yet
					// visited. The break stops after the first match for each metadata row.
					for (i = tmrChampBIList.Count - 1; i >= 0; i += -1)
					{
						if (System.String.CompareOrdinal(SysUtils.UpperCase(tmrChampBIList[i].NomSQL), SysUtils.UpperCase(tDAMetaData.FieldByName("COLUMN_NAME").AsString)) == 0)
						{
							if (System.String.IsNullOrEmpty(tmrChampBIList[i].NomIndex))
							{
								tmrChampBIList[i].NomIndex = tDAMetaData.FieldByName("INDEX_NAME").AsString;
							}
							tmrChampBIList.Delete(i);
							break;
						}
					}
					tDAMetaData.Next();
				}
				// The DDL below runs through tmrOraQuery on the same session, so that session is
				// opened first if it is closed.
				if (!this.IsConnected())
				{
					this.Open();
				}
				int num3 = 0;
				int num4 = tmrChampBIList.Count - 1;
				i = num3;
				if (num4 >= i)
				{
					num4++;
					do
					{
						// A name is generated only when the field has none. It is added to
						// aIndexList at once, so the next name generated in this loop takes it
						// into account.
						if (System.String.IsNullOrEmpty(tmrChampBIList[i].NomIndex))
						{
							tmrChampBIList[i].NomIndex = TmrChampBI.ClassNouveauNomIndex(TmrChampBI.ClassFactory.Instance, aModele.GetNomTableSQLPourIndex(), aIndexList, false);
							aIndexList.Add(tmrChampBIList[i].NomIndex);
						}
						if (aMajLabelIndex != null)
						{
							aMajLabelIndex.Invoke(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_Indexation, new object[1] { tmrChampBIList[i].NomSQL }));
						}
						mrCommun.Units.mrCommun.mrShowMessageTest("CREATE INDEX " + tmrChampBIList[i].NomIndex + " ON " + aModele.NomTableSQL(true) + " (" + tmrChampBIList[i].NomSQL + ")", false);
						tmrOraQuery.SetSQL("CREATE INDEX " + tmrChampBIList[i].NomIndex + " ON " + aModele.NomTableSQL(true) + " (" + tmrChampBIList[i].NomSQL + ")");
						tmrOraQuery.OraQuery.ExecSQL();
						i++;
					}
					while (i != num4);
				}
				if (aModele != null && tStrings.Count > 0)
				{
					// Joins the key columns with commas: ["ID", "CODE"] becomes "ID, CODE".
					string text2 = "";
					for (int j = 0; j != tStrings.Count; j++)
					{
						if (j != 0)
						{
							text2 += ", ";
						}
						text2 += tStrings.get_Strings(j);
					}

					if (!System.String.IsNullOrEmpty(text2))
					{
						try
						{
							if (aMajLabelIndex != null)
							{
								aMajLabelIndex.Invoke(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_CreationClePrimaire, new object[1] { text2 }));
							}
							tmrOraQuery.SetSQL("ALTER TABLE " + aModele.NomTableSQL(true) + " ADD PRIMARY KEY(" + text2 + ")");
							tmrOraQuery.OraQuery.ExecSQL();
						}
						catch (Exception ex2)
						{
							// A failed ALTER TABLE is shown, then rethrown as ExceptionDetail,
							// which carries the resource message plus the original message. The
							// finally block below still releases every object.
							Exception ex3 = ex2;
							mrCommun.Units.mrCommun.mrShowMessageTest("Interne : Une clé primaire existe déjà ou a la valeur 'null'\r\n" + ex3.Message, false);
							throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ProblemeCreationClePrimaire, ex3.Message);
						}
					}
				}
			}
			finally
			{
				// Cleanup runs on every path, including the rethrown ExceptionDetail. The query is
				// released with Liberer, which also frees its inner TOraQuery.
				tDAMetaData.Close();
				tDAMetaData.Free();
				tmrOraQuery.Liberer();
				tmrChampBIList.Free();
			}
		}

		/// <summary>
		/// Creates the owned session and hooks AfterConnect, so that BCD is switched off each time
		/// the session connects.
		/// </summary>
		public TmrOraConnection(Component aOwner)
			: base(aOwner)
		{
			this.FOraConnection = new TOraSession(this);
			this.FOraConnection.set_AfterConnect(new TNotifyEvent(AfterConnection));
		}

		public TmrOraConnection()
		{
		}

		/// <summary>
		/// Frees the session before the base class releases itself.
		/// </summary>
		public override void Liberer()
		{
			this.FOraConnection.Free();
			base.Liberer();
		}

		public override void SQLTableBeforeOpen(TDataSet aDataSet)
		{
		}

		/// <summary>
		/// Reflects the live session state. Open and Close test it so that they skip an open or
		/// close that is not needed.
		/// </summary>
		public override bool IsConnected()
		{
			return this.FOraConnection.Connected;
		}

		/// <summary>
		/// Opens the session if it is closed, and returns false if opening fails. The first probe
		/// is true when the first LISTEINFO value is above zero. Only if that probe fails or yields
		/// false does the second probe run, which is true when Id_Enum reads 101. Query errors are
		/// swallowed, so a missing table just gives false. The finally block closes the session
		/// even if it was already open on entry.
		/// </summary>
		public override bool IsRallaNia_SQLServeur()
		{
			TOraQuery tOraQuery = new TOraQuery(this);
			tOraQuery.Connection = this.FOraConnection;
			TOraQuery tOraQuery2 = tOraQuery;
			bool result = false;
			try
			{
				if (!this.FOraConnection.Connected)
				{
					try
					{
						this.FOraConnection.Open();
					}
					catch
					{
						return result;
					}
				}
				try
				{
					tOraQuery2.SQL.Text = "SELECT LISTEINFO.LIFID FROM LISTEINFO WHERE ( LISTEINFO.LIFCLASSLISTE = 'w_listeclients' ) AND  ( LISTEINFO.LIFCOLONNE = 'tirid' )";
					tOraQuery2.Open();
					tOraQuery2.First();
					result = tOraQuery2.Fields[0].AsFloat > 0.0;
				}
				catch
				{
				}
				if (!result)
				{
					try
					{
						tOraQuery2.SQL.Text = "SELECT Id_Enum FROM IM_Enums WHERE (Id_Enum = '101') AND (Libellé = 'Incorporelle')";
						tOraQuery2.Open();
						tOraQuery2.First();
						result = tOraQuery2.Fields[0].AsInteger == 101;
					}
					catch
					{
					}
				}
			}
			finally
			{
				tOraQuery2.Close();
				tOraQuery2.Free();
				this.FOraConnection.Close();
			}
			return result;
		}

		/// <summary>
		/// Same pattern as IsRallaNia_SQLServeur, but with one probe: the code of row 29 must equal
		/// "SOF_TET" exactly.
		/// </summary>
		public override bool IsRallaNia_MySQL()
		{
			TOraQuery tOraQuery = new TOraQuery(this);
			tOraQuery.Connection = this.FOraConnection;
			TOraQuery tOraQuery2 = tOraQuery;
			bool result = false;
			try
			{
				if (!this.FOraConnection.Connected)
				{
					try
					{
						this.FOraConnection.Open();
					}
					catch
					{
						return result;
					}
				}
				try
				{
					tOraQuery2.SQL.Text = "SELECT SCM_CODE FROM TBLsyscodmov WHERE SCM_ID=29";
					tOraQuery2.Open();
					tOraQuery2.First();
					result = System.String.CompareOrdinal(tOraQuery2.Fields[0].AsString, "SOF_TET") == 0;
				}
				catch
				{
				}
			}
			finally
			{
				tOraQuery2.Close();
				tOraQuery2.Free();
				this.FOraConnection.Close();
			}
			return result;
		}

		public override void RafraichirNomTableListClassique(TStringList aListe)
		{
			this.FOraConnection.GetTableNames(aListe, false, false);
		}

		public override void Open()
		{
			if (!this.IsConnected())
			{
				this.FOraConnection.Open();
			}
		}

		public override void Close()
		{
			if (this.IsConnected())
			{
				this.FOraConnection.Close();
			}
		}

		/// <summary>
		/// AfterConnect handler wired in the constructor. It resets EnableBCD after every connect.
		/// </summary>
		public void AfterConnection(object Sender)
		{
			this.FOraConnection.Options.EnableBCD = false;
		}

		/// <summary>
		/// Reads HostName, Password and User_Name from the name=value list. It sets Direct mode,
		/// disables the login prompt and turns on Unicode. Call it before Open.
		/// </summary>
		public override void AffecterConnection(TStringList aParametre, string aCoucheDBExpress)
		{
			this.FOraConnection.Options.Direct = true;
			this.FOraConnection.LoginPrompt = false;
			this.FOraConnection.Server = aParametre.get_Values("HostName");
			this.FOraConnection.Password = aParametre.get_Values("Password");
			this.FOraConnection.Username = aParametre.get_Values("User_Name");
			this.FOraConnection.Options.UseUnicode = true;
		}

		/// <summary>
		/// Appends the owner's SyntaxeSQL.ParametreDropTable to DROP TABLE, so the owner must be a
		/// TmrConnexion or the cast throws. Any error is shown and turned into false, and the query
		/// is freed on both paths.
		/// </summary>
		public override bool SupprimerTableBD(string aNomTableBD)
		{
			TOraQuery tOraQuery = new TOraQuery(this);
			tOraQuery.Connection = this.FOraConnection;
			TOraQuery tOraQuery2 = tOraQuery;
			bool result;
			Exception ex;
			try
			{
				result = true;
				tOraQuery2.SQL.Text = "DROP TABLE " + aNomTableBD + " " + ((TmrConnexion)TComponentHelper.get_Owner(this)).SyntaxeSQL.ParametreDropTable;
				tOraQuery2.Prepared = true;
				tOraQuery2.ExecSQL();
			}
			catch (Exception ex2)
			{
				ex = ex2;
				mrCommun.Units.mrCommun.mrShowMessageTest(ex.Message, false);
				result = false;
			}
			tOraQuery2.Free();
			return result;
		}

		/// <summary>
		/// When aIsToutSupprimer is true, drops every index on the table and then the primary-key
		/// constraint. Otherwise it checks the existing key index against the model's key fields
		/// and queues only the other indexes that do not match a field's declared index. It returns
		/// false without dropping anything if a key column is missing from the model or the key
		/// column counts differ.
		/// </summary>
		public override bool SupprimerIndexBD(string aNomTableBD, mrModele.TmrModele aModele, [In] bool aIsToutSupprimer)
		{
			int num = 0;
			int num2 = 0;
			TStrings tStrings = new TStringList();
			TDAMetaData tDAMetaData = new TDAMetaData(this);
			tDAMetaData.Connection = this.FOraConnection;
			// Only the first primary-key constraint row of this table is read.
			tDAMetaData.MetaDataKind = "Constraints";
			tDAMetaData.Restrictions.set_Values("TABLE_NAME", aNomTableBD);
			tDAMetaData.Restrictions.set_Values("CONSTRAINT_TYPE", "PRIMARY KEY");
			tDAMetaData.Open();
			string text = tDAMetaData.FieldByName("CONSTRAINT_NAME").AsString;
			tDAMetaData.Close();
			tDAMetaData.MetaDataKind = "IndexColumns";
			tDAMetaData.Restrictions.set_Values("TABLE_NAME", aNomTableBD);
			tDAMetaData.Open();
			bool result = true;
			while (!tDAMetaData.Eof)
			{
				if (!aIsToutSupprimer)
				{
					// num counts primary-key index rows over all metadata rows; the num != num2
					// test below compares it with the key column count.
					num2 = aModele.CountChampClePrimaire();
					if (SysUtils.SameText(text, tDAMetaData.FieldByName("INDEX_NAME").AsString))
					{
						num++;
						int num3 = 0;
						int num4 = aModele.mrChampBIList.Count - 1;
						int i = num3;
						if (num4 >= i)
						{
							num4++;
							do
							{
								// Stops at the first key field whose name matches the column,
								// ignoring case. If none matches, i ends equal to Count.
								if (aModele.mrChampBIList[i].IsClePrimaire && SysUtils.SameText(SysUtils.LowerCase(aModele.mrChampBIList[i].NomSQL), SysUtils.LowerCase(tDAMetaData.FieldByName("COLUMN_NAME").AsString)))
								{
									break;
								}
								i++;
							}
							while (i != num4);
						}
						// A key-index column with no matching key field in the model ends the
						// method at once with false, before any drop.
						if (i == aModele.mrChampBIList.Count)
						{
							result = false;
							tDAMetaData.Close();
							tDAMetaData.Free();
							return result;
						}
					}
					else
					{
						int num5 = 0;
						int num6 = aModele.mrChampBIList.Count - 1;
						int i = num5;
						if (num6 >= i)
						{
							num6++;
							do
							{
								// Queues the index when its column belongs to a model field that
								// is either not flagged as an index or declares a different
								// NomIndex. Example: column PRICE in IDX_OLD, where field PRICE
								// declares IDX_PRICE, queues IDX_OLD. Columns with no model field
								// are left alone.
								if (SysUtils.SameText(SysUtils.LowerCase(aModele.mrChampBIList[i].NomSQL), SysUtils.LowerCase(tDAMetaData.FieldByName("COLUMN_NAME").AsString)) && (!aModele.mrChampBIList[i].IsIndex || !SysUtils.SameText(SysUtils.LowerCase(aModele.mrChampBIList[i].NomIndex), SysUtils.LowerCase(tDAMetaData.FieldByName("INDEX_NAME").AsString))))
								{
									tStrings.Add(tDAMetaData.FieldByName("INDEX_NAME").AsString);
									break;
								}
								i++;
							}
							while (i != num6);
						}
					}
				}
				else
				{
					tStrings.Add(tDAMetaData.FieldByName("INDEX_NAME").AsString);
				}
				tDAMetaData.Next();
			}
			tDAMetaData.Close();
			tDAMetaData.Free();
			// In partial mode, a key column count that differs from the model's cancels every
			// drop.
			if (!aIsToutSupprimer && num != num2)
			{
				result = false;
			}
			else
			{
				TOraQuery tOraQuery = new TOraQuery(this);
				TOraQuery tOraQuery2 = tOraQuery;
				try
				{
					tOraQuery2.Connection = this.FOraConnection;
					int num7 = 0;
					int num8 = tStrings.Count - 1;
					int i = num7;
					if (num8 >= i)
					{
						num8++;
						do
						{
							// Each DROP INDEX has its own try block, so one failure is shown and
							// the remaining indexes are still dropped.
							try
							{
								tOraQuery2.SQL.Text = "DROP INDEX " + tStrings.get_Strings(i);
								tOraQuery2.Prepared = true;
								tOraQuery2.ExecSQL();
							}
							catch (Exception ex2)
							{
								Exception ex = ex2;
								mrCommun.Units.mrCommun.mrShowMessageTest("Pb de suppression d'un index\r\n" + ex.Message, false);
								mrCommun.Units.mrCommun.mrShowMessageTest(tOraQuery2.SQL.Text, false);
							}
							i++;
						}
						while (i != num8);
					}
					// The key constraint is dropped only in full mode and only when a constraint
					// name was read above.
					if (aModele != null && aIsToutSupprimer && !System.String.IsNullOrEmpty(text))
					{
						try
						{
							tOraQuery2.SQL.Text = "ALTER TABLE " + aNomTableBD + " DROP CONSTRAINT " + text;
							tOraQuery2.Prepared = true;
							tOraQuery2.ExecSQL();
						}
						catch (Exception ex2)
						{
							Exception ex = ex2;
							mrCommun.Units.mrCommun.mrShowMessageTest("Pb de suppression d'une clé primaire\r\n" + ex.Message, false);
							mrCommun.Units.mrCommun.mrShowMessageTest(tOraQuery2.SQL.Text, false);
						}
					}
				}
				finally
				{
					tOraQuery2.Free();
					tStrings.Free();
				}
			}
			return result;
		}

		/// <summary>
		/// Opens the session and the table, then adds one TmrChamp for each field definition except
		/// ROWID. The data type goes through AffecterTypeChamp, and the size is taken from the
		/// definition. The table is closed only if it opened, and it is always freed.
		/// </summary>
		public override void RemplirChampList(TmrTable aOwner, string aNomTable, TmrChampList aChampList)
		{
			TOraTable tOraTable = new TOraTable(this);
			tOraTable.Connection = this.FOraConnection;
			tOraTable.TableName = aNomTable;
			try
			{
				this.FOraConnection.Open();
				tOraTable.Open();
				int num = 0;
				int num2 = tOraTable.FieldCount - 1;
				int i = num;
				if (num2 >= i)
				{
					num2++;
					do
					{
						if (System.String.CompareOrdinal(tOraTable.FieldDefs[i].Name, "ROWID") != 0)
						{
							aChampList.Add((object)new TmrChamp(aOwner, aChampList, tOraTable.FieldDefs[i].Name, mrCommun.Units.mrCommun.AffecterTypeChamp(tOraTable.FieldDefs[i].DataType), tOraTable.FieldDefs[i].Size));
						}
						i++;
					}
					while (i != num2);
				}
			}
			finally
			{
				if (tOraTable.Active)
				{
					tOraTable.Close();
				}
				tOraTable.Free();
			}
		}

		public override void AffecterAutoCommit(bool aIsAutoCommit)
		{
			this.FOraConnection.AutoCommit = aIsAutoCommit;
		}

		/// <summary>
		/// Each query gets this connection as both its owner and its source of the session.
		/// </summary>
		public override TmrQuery CreerQuery()
		{
			TmrQuery tmrQuery = new TmrOraQuery(this, this);
			return tmrQuery;
		}

		[Browsable(true)]
		public TOraSession OraConnection
		{
			get
			{
				return this.FOraConnection;
			}
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class ConnectionFactory : TmrConnection.ConnectionFactoryBase
		{
			internal static ConnectionFactory Instance;

			public ConnectionFactory()
			{
				this.FInstanceTypeHandle = typeof(TmrOraConnection).TypeHandle;
				this.FClassParent = TmrConnection.ConnectionFactoryBase.Instance;
			}

			/// <summary>
			/// Builds the single Instance and makes sure the outer class's static constructor has
			/// run.
			/// </summary>
			static ConnectionFactory()
			{
				Instance = new TmrOraConnection.ConnectionFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TmrOraConnection).TypeHandle);
			}

			public override object CreateInstance(Component aOwner)
			{
				return new TmrOraConnection(aOwner);
			}

			public override object CreateInstance()
			{
				return new TmrOraConnection();
			}
		}
	}
}
