/*
 * Wraps one database connection object behind the connection base class, so callers can open and
 * close it, configure a driver and its parameters from a string list, and probe, list or change
 * the database schema. Most operations build a temporary query or table on the shared
 * FSQLConnection, use it, and free it again. Methods that need to know the database kind cast the
 * component Owner to TmrConnexion, so this object must be owned by one. Errors in the probing and
 * listing methods are recorded in LastError, cleared at once, and turned into a false result or a
 * shorter list.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace mrSQLConnection
{
	[Borland.Delphi.TUnitNameAttribute("mrSQLConnection")]
	public partial class TmrSQLConnection : mrConnection.TmrConnection
	{
		// The fields of the class (the Delphi interface section, which the conversion left out),
		// declared from their uses.
		protected internal global::Borland.Vcl.TSQLConnection FSQLConnection;

		/// <summary>
		/// Compares by ordinal value and treats null as empty, so CompareStrings(null, "") returns
		/// 0; the AS400 branch of AffecterConnection relies on this to test for an empty parameter.
		/// </summary>
		private static int CompareStrings(string aGauche, string aDroite)
		{
			return string.CompareOrdinal(aGauche ?? "", aDroite ?? "");
		}

		protected internal override void InterneCreerTableBD(string aTexteSQL)
		{
			// The query is created for this single statement and freed in the finally block, even
			// when ExecSQL throws; the exception itself still reaches the caller.
			Borland.Vcl.TSQLQuery sQLQuery = new Borland.Vcl.TSQLQuery(this);
			sQLQuery.SQLConnection = FSQLConnection;

			try
			{
				sQLQuery.SQL.Text = aTexteSQL;
				sQLQuery.Prepared = true;
				sQLQuery.ExecSQL(false);
			}
			finally
			{
				sQLQuery.Free();
			}
		}

		protected internal override void InterneCreerIndexBDClePrimaire(mrModele.TmrModele aModele, Borland.Vcl.TStringList aIndexList, mrConnection.TMajLabelIndex aMajLabelIndex)
		{
		}

		public TmrSQLConnection(Component aOwner)
			:
			base(aOwner)
		{
			// The connection is owned by this component, and Liberer frees it explicitly before
			// the base cleanup runs.
			FSQLConnection = new Borland.Vcl.TSQLConnection(this);
			// By default, table lookups include synonyms, tables and views;
			// RafraichirNomTableListClassique reassigns this scope while it lists names.
			FSQLConnection.TableScope = Borland.Vcl.TTableScopes.tsSynonym | Borland.Vcl.TTableScopes.tsTable | Borland.Vcl.TTableScopes.tsView;
			FSQLConnection.AfterConnect = new Borland.Vcl.TNotifyEvent(AfterConnection);
		}

		public TmrSQLConnection()
		{
		}

		public override void Liberer()
		{
			FSQLConnection.Free();
			base.Liberer();
		}

		public override void SQLTableBeforeOpen(Borland.Vcl.TDataSet aDataSet)
		{
		}

		public override bool IsConnected()
		{
			bool result = FSQLConnection.Connected;
			return result;
		}

		/// <summary>
		/// Opens the connection if needed and returns false if that fails. It then runs a first
		/// probe query and runs a second probe only if the first one threw or returned no positive
		/// value. The finally block closes the connection whether or not it was open on entry.
		/// </summary>
		public override bool IsRallaNia_SQLServeur()
		{
			Borland.Vcl.TSQLQuery sQLQuery;
			bool result = false;
			sQLQuery = new Borland.Vcl.TSQLQuery(this);
			sQLQuery.SQLConnection = FSQLConnection;

			try
			{
				if (!FSQLConnection.Connected)
				{
					try
					{
						FSQLConnection.Open();
					}
					catch (Exception ex)
					{
						// Objects thrown that are not Exceptions arrive wrapped in
						// RuntimeWrappedException, so they are unwrapped before being stored in
						// LastError. LastError is then reset to null, so no error is left behind.
						object raised = (ex is RuntimeWrappedException) ? ((RuntimeWrappedException)ex).WrappedException : ex;
						Borland.Delphi.Units.System.LastError = raised;
						Borland.Delphi.Units.System.LastError = null;

						// Even with this early return, the outer finally still closes and frees
						// the query and closes the connection.
						return result;
					}
				}

				try
				{
					sQLQuery.SQL.Text = "SELECT LISTEINFO.LIFID FROM LISTEINFO WHERE ( LISTEINFO.LIFCLASSLISTE = 'w_listeclients' ) AND  ( LISTEINFO.LIFCOLONNE = 'tirid' )";
					sQLQuery.Open();
					sQLQuery.First();
					result = sQLQuery.Fields[0].AsFloat > 0;
				}
				catch (Exception ex)
				{
					object raised = (ex is RuntimeWrappedException) ? ((RuntimeWrappedException)ex).WrappedException : ex;
					Borland.Delphi.Units.System.LastError = raised;
					Borland.Delphi.Units.System.LastError = null;
				}

				// Reached with result false either after the first probe threw or after it found a
				// value of 0 or less.
				if (!result)
				{
					try
					{
						sQLQuery.SQL.Text = "SELECT Id_Enum FROM IM_Enums WHERE (Id_Enum = '101') AND (Libellé = 'Incorporelle')";
						sQLQuery.Open();
						sQLQuery.First();
						result = sQLQuery.Fields[0].AsInteger == 101;
					}
					catch (Exception ex)
					{
						object raised = (ex is RuntimeWrappedException) ? ((RuntimeWrappedException)ex).WrappedException : ex;
						Borland.Delphi.Units.System.LastError = raised;
						Borland.Delphi.Units.System.LastError = null;
					}
				}
			}
			finally
			{
				sQLQuery.Close();
				sQLQuery.Free();
				FSQLConnection.Close();
			}

			return result;
		}

		/// <summary>
		/// Follows the same pattern as IsRallaNia_SQLServeur with a single probe. The first field
		/// of the first row must equal "SOF_TET" by ordinal comparison, so case and trailing spaces
		/// matter.
		/// </summary>
		public override bool IsRallaNia_MySQL()
		{
			Borland.Vcl.TSQLQuery sQLQuery;
			bool result = false;
			sQLQuery = new Borland.Vcl.TSQLQuery(this);
			sQLQuery.SQLConnection = FSQLConnection;

			try
			{
				if (!FSQLConnection.Connected)
				{
					try
					{
						FSQLConnection.Open();
					}
					catch (Exception ex)
					{
						object raised = (ex is RuntimeWrappedException) ? ((RuntimeWrappedException)ex).WrappedException : ex;
						Borland.Delphi.Units.System.LastError = raised;
						Borland.Delphi.Units.System.LastError = null;

						return result;
					}
				}

				try
				{
					sQLQuery.SQL.Text = "SELECT SCM_CODE FROM TBLsyscodmov WHERE SCM_ID=29";
					sQLQuery.Open();
					sQLQuery.First();
					result = CompareStrings(sQLQuery.Fields[0].AsString, "SOF_TET") == 0;
				}
				catch (Exception ex)
				{
					object raised = (ex is RuntimeWrappedException) ? ((RuntimeWrappedException)ex).WrappedException : ex;
					Borland.Delphi.Units.System.LastError = raised;
					Borland.Delphi.Units.System.LastError = null;
				}
			}
			finally
			{
				sQLQuery.Close();
				sQLQuery.Free();
				FSQLConnection.Close();
			}

			return result;
		}

		/// <summary>
		/// Fills aListe with plain tables first and then appends synonyms and views, so the two
		/// groups stay in that order. Any items already in aListe are kept only if GetTableNames
		/// keeps them.
		/// </summary>
		public override void RafraichirNomTableListClassique(Borland.Vcl.TStringList aListe)
		{
			Borland.Vcl.TDataSet dataSet;
			int index;
			Borland.Vcl.TStringList listeTable = new Borland.Vcl.TStringList();

			try
			{
				FSQLConnection.TableScope = Borland.Vcl.TTableScopes.tsTable;
				FSQLConnection.GetTableNames(aListe, false);
				FSQLConnection.TableScope = Borland.Vcl.TTableScopes.tsSynonym | Borland.Vcl.TTableScopes.tsView;
				FSQLConnection.GetTableNames(listeTable, false);
				{
					var stop = listeTable.Count - 1;
					index = 0;
					if (stop >= index)
					{
						stop++;

						do
						{
							aListe.Add(listeTable.get_Strings(index));
							index++;
						}
						while (index != stop);
					}
				}

				// When the owner reports Oracle with IsOracleToutRecuperer, every row of
				// ALL_TABLES is added as OWNER.TABLE_NAME, for example owner "A" and table "T"
				// give "A.T". A failure here keeps whatever names were added before it.
				if (((mrConnexion.TmrConnexion)Borland.Vcl.TComponentHelper.get_Owner(this)).IsOracle() && ((mrConnexion.TmrConnexion)Borland.Vcl.TComponentHelper.get_Owner(this)).IsOracleToutRecuperer)
				{
					mrConnection.TmrQuery query = CreerQuery();
					query.SetSQL("SELECT OWNER, TABLE_NAME FROM ALL_TABLES");
					dataSet = query.DataSet();

					try
					{
						dataSet.Open();
						dataSet.First();

						while (!dataSet.Eof)
						{
							aListe.Add(dataSet.Fields[0].AsString + "." + dataSet.Fields[1].AsString);
							dataSet.Next();
						}
					}
					catch (Exception ex)
					{
						object raised = (ex is RuntimeWrappedException) ? ((RuntimeWrappedException)ex).WrappedException : ex;
						Borland.Delphi.Units.System.LastError = raised;
						Borland.Delphi.Units.System.LastError = null;
					}

					// These calls run after the catch rather than in a finally block, so they are
					// reached once any exception from the loop has been caught.
					dataSet.Close();
					query.Free();
				}
			}
			finally
			{
				listeTable.Free();
			}
		}

		public override void Open()
		{
			// Checking the state first makes Open and Close safe to call repeatedly.
			if (!IsConnected())
			{
				FSQLConnection.Open();
			}
		}

		public override void Close()
		{
			if (IsConnected())
			{
				FSQLConnection.Close();
			}
		}

		public void AfterConnection(object Sender)
		{
		}

		/// <summary>
		/// The connection is closed first because driver and parameter changes apply to a closed
		/// connection. The parameters are then copied through CommaText, so the caller's list is
		/// left unchanged.
		/// </summary>
		public override void AffecterConnection(Borland.Vcl.TStringList aParametre, string aCoucheDBExpress)
		{
			FSQLConnection.Close();
			FSQLConnection.LoginPrompt = false;
			Borland.Vcl.TStringList listeTemp = new Borland.Vcl.TStringList();
			listeTemp.CommaText = aParametre.CommaText;

			// Only the first six characters are checked here, so any value starting with "Oracle",
			// including "Oracle (ODAC)", gets the Oracle driver. Values that match none of the
			// names are used as the driver name unchanged.
			if (CompareStrings(Borland.Vcl.Units.StrUtils.LeftStr(aCoucheDBExpress, 6), "Oracle") == 0)
			{
				FSQLConnection.DriverName = "DevartOracle";
			}
			else
			{
				if (CompareStrings(aCoucheDBExpress, "MSSQL") == 0)
				{
					FSQLConnection.DriverName = "DevartSQLServer";
				}
				else
				{
					if (CompareStrings(aCoucheDBExpress, "MySQL") == 0)
					{
						FSQLConnection.DriverName = "DevartMySQL Direct";
					}
					else
					{
						if (CompareStrings(aCoucheDBExpress, "AS400") == 0)
						{
							FSQLConnection.DriverName = "CA400";
						}
						else
						{
							FSQLConnection.DriverName = aCoucheDBExpress;
						}
					}
				}
			}

			FSQLConnection.LibraryName = aParametre.get_Values("LibraryName");
			FSQLConnection.VendorLib = aParametre.get_Values("VendorLib");
			FSQLConnection.GetDriverFunc = aParametre.get_Values("GetDriverFunc");
			// These settings always override whatever the caller passed in; the two timeouts are
			// added only when the owner reports MySQL.
			listeTemp.set_Values("FetchAll", "False");
			listeTemp.set_Values("EnableBCD", "False");

			if (((mrConnexion.TmrConnexion)Borland.Vcl.TComponentHelper.get_Owner(this)).IsMySQL())
			{
				listeTemp.set_Values("CommandTimeout", "2400");
			}

			listeTemp.set_Values("coEnableUnicode", "1");

			if (((mrConnexion.TmrConnexion)Borland.Vcl.TComponentHelper.get_Owner(this)).IsMySQL())
			{
				listeTemp.set_Values("Connection Timeout", "2400");
			}

			// This key is removed so that it never reaches the driver parameters.
			if (listeTemp.IndexOfName("GetTableFieldList") != -1)
			{
				listeTemp.Delete(listeTemp.IndexOfName("GetTableFieldList"));
			}

			// Replaces the whole parameter list, so the AS400 and Oracle adjustments below work on
			// the copied values.
			FSQLConnection.Params.CommaText = listeTemp.CommaText;

			if (((mrConnexion.TmrConnexion)Borland.Vcl.TComponentHelper.get_Owner(this)).IsAS400())
			{
				// A non-empty Custom String is appended to RoleName, so "R" and "C" give "RC".
				if (CompareStrings(FSQLConnection.Params.get_Values("Custom String"), "") != 0)
				{
					FSQLConnection.Params.set_Values("RoleName", FSQLConnection.Params.get_Values("RoleName") + FSQLConnection.Params.get_Values("Custom String"));
				}

				// The values are copied under the parameter names expected here; a missing source
				// key yields an empty value.
				FSQLConnection.Params.set_Values("Trim Char", FSQLConnection.Params.get_Values("TrimChar"));
				FSQLConnection.Params.set_Values("ConnectTimeout", FSQLConnection.Params.get_Values("Connexion Timeout"));
			}

			// This is an exact match, unlike the prefix test above, so only "Oracle (ODAC)" takes
			// the Database value straight from aParametre and drops HostName.
			if (CompareStrings(aCoucheDBExpress, "Oracle (ODAC)") == 0)
			{
				FSQLConnection.Params.set_Values("Database", aParametre.get_Values("Database"));
				FSQLConnection.Params.Delete(FSQLConnection.Params.IndexOfName("HostName"));
			}
			else
			{
				if (CompareStrings(aCoucheDBExpress, "MSSQL") == 0)
				{
					FSQLConnection.Params.Add("SchemaOverride=%.dbo");
				}
			}

			listeTemp.Free();
		}

		public override bool SupprimerTableBD(string aNomTableBD)
		{
			Borland.Vcl.TSQLQuery sQLQuery = new Borland.Vcl.TSQLQuery(this);
			sQLQuery.SQLConnection = FSQLConnection;
			bool result;
			try
			{
				result = true;
				// The table name is concatenated into the statement as given, followed by the
				// dialect-specific suffix from the owner's SyntaxeSQL.
				sQLQuery.SQL.Text = "DROP TABLE " + aNomTableBD + " " + ((mrConnexion.TmrConnexion)Borland.Vcl.TComponentHelper.get_Owner(this)).SyntaxeSQL.ParametreDropTable;
				sQLQuery.Prepared = true;
				sQLQuery.ExecSQL(false);
			}
			catch (Exception ex)
			{
				Borland.Delphi.Units.System.LastError = ex;
				Exception e = ex;
				// On failure the message is shown through mrShowMessageTest and false is returned
				// instead of rethrowing.
				mrCommun.Units.mrCommun.mrShowMessageTest(e.Message, false);
				result = false;
				Borland.Delphi.Units.System.LastError = null;
			}
			sQLQuery.Free();
			return result;
		}

		public override bool SupprimerIndexBD(string aNomTableBD, mrModele.TmrModele aModele, [System.Runtime.InteropServices.In] bool aIsToutSupprimer)
		{
			bool result = default(bool);
			return result;
		}

		/// <summary>
		/// Builds one TmrChamp for each column of aNomTable, using the field definition's name and
		/// size and the type mapped by AffecterTypeChamp.
		/// </summary>
		public override void RemplirChampList(mrTable.TmrTable aOwner, string aNomTable, mrChamp.TmrChampList aChampList)
		{
			Borland.Vcl.TSQLTable sQLTable = new Borland.Vcl.TSQLTable(this);
			sQLTable.SQLConnection = FSQLConnection;
			int index, stop;

			if (((mrConnexion.TmrConnexion)Borland.Vcl.TComponentHelper.get_Owner(this)).IsAS400())
			{
				int position;
				mrConnexion.TSyntaxeSQL ASyntaxeSQL = ((mrConnexion.TmrConnexion)Borland.Vcl.TComponentHelper.get_Owner(this)).SyntaxeSQL;
				// For AS400, the text before the library separator becomes SchemaName. For
				// example, with a separator "." and "LIB.TAB", Pos gives 4 and the schema is
				// "LIB". TableName below still receives the full name.
				position = Borland.Delphi.Units.System.Pos(ASyntaxeSQL.SeparateurBiblioAS400, aNomTable);

				if (position > 0)
				{
					sQLTable.SchemaName = Borland.Vcl.Units.StrUtils.LeftStr(aNomTable, position - 1);
				}
			}

			sQLTable.TableName = aNomTable;

			if (((mrConnexion.TmrConnexion)Borland.Vcl.TComponentHelper.get_Owner(this)).IsSQLServer())
			{
				// For SQL Server, the table's BeforeOpen runs SQLTableBeforeOpen, which is empty
				// here and can be overridden.
				sQLTable.BeforeOpen = new Borland.Vcl.TDataSetNotifyEvent(SQLTableBeforeOpen);
			}

			try
			{
				// Opens the shared connection explicitly, and it is left open afterwards.
				FSQLConnection.Open();
				sQLTable.Open();

				{
					stop = sQLTable.FieldCount - 1;
					index = 0;
					if (stop >= index)
					{
						stop++;

						do
						{
							aChampList.Add(new mrChamp.TmrChamp(aOwner, aChampList, sQLTable.FieldDefs[index].Name, mrCommun.Units.mrCommun.AffecterTypeChamp(sQLTable.FieldDefs[index].DataType), sQLTable.FieldDefs[index].Size));
							index++;
						}
						while (index != stop);
					}
				}
			}
			finally
			{
				// The Active check matters because Open may have thrown before the table became
				// active.
				if (sQLTable.Active)
				{
					sQLTable.Close();
				}

				sQLTable.Free();
			}
		}

		public override void AffecterAutoCommit(bool aIsAutoCommit)
		{
		}

		public override mrConnection.TmrQuery CreerQuery()
		{
			// The query receives this connection so that CreerQuery callers, such as the Oracle
			// listing above, run on FSQLConnection.
			mrConnection.TmrQuery result = new TmrSQLQuery(this, this);
			return result;
		}

		[BrowsableAttribute(true)]
		public Borland.Vcl.TSQLConnection SQLConnection
		{
			get
			{
				Borland.Vcl.TSQLConnection result = FSQLConnection;
				return result;
			}
		}

		static TmrSQLConnection()
		{
			// Forces the static constructor of the mrSQLConnection units class to run before this
			// class is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrSQLConnection.Units.mrSQLConnection).TypeHandle);
		}
	}
}
