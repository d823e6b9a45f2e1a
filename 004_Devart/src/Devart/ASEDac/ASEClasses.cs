/*
 * Adapts the generic ODBC data-access classes to Sybase Adaptive Server Enterprise. TASEConnection
 * builds the driver connection string, choosing between two driver formats, and keeps the ansinull
 * session setting in step across connects. The connection, record sets and loaders all use
 * TASECommand, which adds ASE parameter precision and ASE parameter descriptors. Catalog and
 * schema lookups run small queries through the connection's internal record set, and a lazily
 * created service connection copies this connection's settings through Assign. The other classes
 * supply ASE keywords to the parser, ASE savepoint statements, a server list read from the local
 * sql.ini file, and a Databases metadata kind.
 */
namespace Devart.ASEDac
{
	using Borland.Delphi;
	using Borland.Vcl;
	using Devart.Dac;
	using Devart.ODBCDac;
	using System;
	using System.Data;
	using System.Runtime.InteropServices;
	using System.Text;

	using DAConsts = Devart.Dac.Units.DAConsts;
	using CRFunctions = Devart.Dac.Units.CRFunctions;
	using CRDataTypeMap = Devart.Dac.Units.CRDataTypeMap;
	using ODBCConsts = Devart.ODBCDac.Units.ODBCConstsUni;
	using SysUtils = Borland.Vcl.Units.SysUtils;

	public enum TASEDriverType { ad12, ad15 }

	public enum TASESelectMethod { smDirect, smCursor }

	[Borland.Delphi.TUnitNameAttribute("Devart.ASEDac.ASEClassesUni")]
	public partial class TASEConnection : TODBCConnection
	{
		/// <summary>
		/// Database name, sent in the connection string and, while connected, switched with USE
		/// through SetDatabase.
		/// </summary>
		internal string FDatabase;

		/// <summary>
		/// Zero means the connection string uses port 5000.
		/// </summary>
		internal int FPort;

		/// <summary>
		/// Set by GetConnectionString to match the driver format it built; Assign does not copy it.
		/// </summary>
		internal TASEDriverType FDriverType;

		/// <summary>
		/// Defaults to true in the constructor and is pushed to the server on every Connect.
		/// </summary>
		internal bool FAnsiNull;

		/// <summary>
		/// Second connection created on demand by GetServiceConnection; this object owns it and
		/// frees it in Dispose.
		/// </summary>
		internal TASEConnection FServiceConnection;

		/// <summary>
		/// Appended under the App key only when it is non-blank after trimming.
		/// </summary>
		internal string FApplicationName;

		/// <summary>
		/// Only the older driver format uses it, as SM=1 for smDirect and SM=0 otherwise.
		/// </summary>
		internal TASESelectMethod FSelectMethod;

		/// <summary>
		/// Does nothing when the value is unchanged; while closed, the new value waits for the next
		/// Connect, which applies it.
		/// </summary>
		internal void SetAnsiNull([In] bool Value)
		{
			if (this.FAnsiNull != Value)
			{
				this.FAnsiNull = Value;
				if (this.FConnected)
				{
					this.InternalSetAnsiNull(this.FAnsiNull);
				}
			}
		}

		/// <summary>
		/// A blank server becomes localhost and port 0 becomes 5000, so with user u, an empty
		/// password and no database the newer driver gets DRIVER={Adaptive Server
		/// Enterprise};UID=u;PWD=;server=localhost;port=5000. Database and application name are
		/// appended only when non-blank after trimming.
		/// </summary>
		protected internal override string GetConnectionString()
		{
			string Result = default(string);
			int LPort = default(int);
			TASESelectMethod LSelectMethod = default(TASESelectMethod);
			string LServer = SysUtils.Trim(this.FServer);
			if (string.IsNullOrEmpty(LServer))
			{
				LServer = "localhost";
			}
			LPort = this.FPort;
			if (LPort == 0)
			{
				LPort = 5000;
			}
			string LDatabase = SysUtils.Trim(this.FDatabase);
			string LApplicationName = SysUtils.Trim(this.FApplicationName);
			LSelectMethod = this.FSelectMethod;
			// The newer driver is used whenever it is registered; the older Sybase driver, which
			// takes server and port together in NA, is the fallback.
			if (this.IsDriverPresent("Adaptive Server Enterprise"))
			{
				Result = CRFunctions._Format("DRIVER={Adaptive Server Enterprise};UID=%s;PWD=%s;server=%s;port=%d", new object[] {this.FUsername, this.FPassword, LServer, LPort});
				if (!string.IsNullOrEmpty(LDatabase))
				{
					// The value here keeps the space after "App=", unlike the older driver's
					// key.
					Result = Result + ";database=" + LDatabase;
				}
				if (!string.IsNullOrEmpty(LApplicationName))
				{
					Result = Result + ";App= " + LApplicationName;
				}
				// FDriverType follows whichever format was built, so it only has meaning after a
				// connection string has been produced.
				this.FDriverType = TASEDriverType.ad15;
			}
			else
			{
				Result = CRFunctions._Format("DRIVER={Sybase ASE ODBC Driver};UID=%s;PWD=%s;NA=%s,%d", new object[] {this.FUsername, this.FPassword, LServer, LPort});
				if (!string.IsNullOrEmpty(LDatabase))
				{
					Result = Result + ";DB=" + LDatabase;
				}
				if (!string.IsNullOrEmpty(LApplicationName))
				{
					Result = Result + ";App=" + LApplicationName;
				}
				if (LSelectMethod == TASESelectMethod.smDirect)
				{
					Result = Result + ";SM=1";
				}
				else
				{
					Result = Result + ";SM=0";
				}
				this.FDriverType = TASEDriverType.ad12;
			}
			return Result;
		}

		protected internal override bool OutParamIsInOut()
		{
			bool Result = default(bool);
			Result = true;
			return Result;
		}

		/// <summary>
		/// Throws unless connected and given a non-empty name. The name is normalized by the
		/// command's SQL info before USE runs, and FDatabase changes only after USE succeeds.
		/// </summary>
		protected internal void SetDatabase([In] string Value)
		{
			if (!this.FConnected)
			{
				throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SConnectionIsClosed"));
			}
			if (string.IsNullOrEmpty(Value))
			{
				throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(ODBCConsts), "Devart.ODBCDac.ODBCConstsUni:SWrongDatabaseName"));
			}
			this.ExecSQL("USE " + this.FRecordSet.GetCommand().SQLInfo.NormalizeName(Value, false, false));
			this.FDatabase = Value;
      // Clearing the cache makes the next GetCachedCatalog recompute it for the new database.
      this.FCachedCatalog = string.Empty;
    }

		protected internal void InternalSetAnsiNull([In] bool Value)
		{
			if (Value)
			{
				this.ExecSQL("set ansinull on");
			}
			else
			{
				this.ExecSQL("set ansinull off");
			}
		}

		public TASEConnection() : base()
		{
      // Because this defaults to true, every Connect issues set ansinull on unless the property is
      // changed.
      this.FAnsiNull = true;
		}

		/// <summary>
		/// The Disposed_ flag makes a second call a no-op; the service connection is freed before
		/// the base cleanup.
		/// </summary>
		public override void Dispose()
		{
			if (!this.Disposed_)
			{
				this.FServiceConnection.Free();
				this.FServiceConnection = null;
				base.Dispose();
				this.Disposed_ = true;
			}
		}

		public override TCRCommand.CommandClass GetCommandClass()
		{
			TCRCommand.CommandClass Result = default(TCRCommand.CommandClass);
			Result = TASECommand.ASECommandMeta.Instance;
			return Result;
		}

		public override TCRTransaction.TransactionClass GetTransactionClass()
		{
			TCRTransaction.TransactionClass Result = default(TCRTransaction.TransactionClass);
			Result = TASETransaction.ASETransactionMeta.Instance;
			return Result;
		}

		public override void Connect([In] string ConnectString)
		{
			base.Connect(ConnectString);
			// Runs after base.Connect because the statement needs the session that call just
			// opened.
			this.InternalSetAnsiNull(this.FAnsiNull);
		}

		public override void Disconnect()
		{
			// The service connection is closed along with this one but kept for reuse.
			if (this.FServiceConnection != null)
			{
				this.FServiceConnection.Disconnect();
			}
			base.Disconnect();
		}

		/// <summary>
		/// Creates at most one extra connection and reuses it; whenever it is closed it first takes
		/// over this connection's current settings through Assign, so later property changes reach
		/// it.
		/// </summary>
		public TASEConnection GetServiceConnection()
		{
			TASEConnection Result = default(TASEConnection);
			if (this.FServiceConnection == null)
			{
				this.FServiceConnection = new TASEConnection();
			}
			if (!this.FServiceConnection.FConnected)
			{
				this.FServiceConnection.Assign(this);
				this.FServiceConnection.Connect(string.Empty);
			}
			Result = this.FServiceConnection;
			return Result;
		}

		/// <summary>
		/// Handles the ASE-specific property codes and passes every other code to the base; codes
		/// handled here always return true.
		/// </summary>
		public override bool SetProp(int Prop, [In] [Borland.Vcl.Variant] object Value)
		{
			bool Result = default(bool);
			Result = true;
			switch (Prop)
			{
				case 38:
					// A value equal to the current database is ignored, with a null FDatabase
					// compared as empty. When connected, SetDatabase runs USE first, so a failing
					// USE throws before FDatabase is assigned.
					if (!System.Object.Equals(Convert.ToString(Value), this.FDatabase ?? string.Empty))
					{
						if (this.GetConnected())
						{
							this.SetDatabase(Convert.ToString(Value));
						}
						this.FDatabase = Convert.ToString(Value);
					}
					break;
				case 39:
					// Takes effect only when the next connection string is built.
					this.FPort = Convert.ToInt32(Value);
					break;
				case 2001:
					this.SetAnsiNull(Convert.ToBoolean(Value));
					break;
				case 2002:
					this.FApplicationName = Convert.ToString(Value);
					break;
				case 2003:
					// Takes effect on the next connection string, and only for the older driver
					// format.
					this.FSelectMethod = ((TASESelectMethod)(Value));
					break;
				default:
					Result = base.SetProp(Prop, Value);
					break;
			}
			return Result;
		}

		/// <summary>
		/// Mirrors SetProp's codes; code 40 is read-only here and returns a fixed value.
		/// </summary>
		public override bool GetProp(int Prop, [Borland.Vcl.Variant] out object Value)
		{
			bool Result = default(bool);
			Result = true;
			switch (Prop)
			{
				case 38:
					Value = this.FDatabase;
					break;
				case 39:
					Value = this.FPort;
					break;
				case 40:
					Value = (short) 1960;
					break;
				case 2001:
					Value = this.FAnsiNull;
					break;
				case 2002:
					Value = this.FApplicationName;
					break;
				case 2003:
					Value = this.FSelectMethod;
					break;
				default:
					Result = base.GetProp(Prop, out Value);
					break;
			}
			return Result;
		}

		public override void Assign(TCRConnection Source)
		{
			base.Assign(Source);
			// Source must be a TASEConnection; FDriverType is not copied because
			// GetConnectionString sets it.
			this.FDatabase = (Source as TASEConnection).FDatabase;
			this.FPort = (Source as TASEConnection).FPort;
			this.FAnsiNull = (Source as TASEConnection).FAnsiNull;
			this.FApplicationName = (Source as TASEConnection).FApplicationName;
			this.FSelectMethod = (Source as TASEConnection).FSelectMethod;
		}

		public override bool CanChangeDatabase()
		{
			bool Result = default(bool);
			Result = true;
			return Result;
		}

		/// <summary>
		/// Asks the server with SELECT db_name() on the shared internal record set, reads the first
		/// column of the first row and trims it; no row gives an empty string. The record buffer is
		/// freed even when reading throws.
		/// </summary>
		public override string GetCurrentCatalog()
		{
			string Result = default(string);
			if (!this.FConnected)
			{
				throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SConnectionIsClosed"));
			}
			this.CheckRecordSet();
			this.FRecordSet.SetSQL("SELECT db_name()");
			this.FRecordSet.Open();
			nint Buffer = default(nint);
			this.FRecordSet.AllocRecBuf(out Buffer);
			try
			{
				this.FRecordSet.GetNextRecord(Buffer);
				if (this.FRecordSet.Eof)
				{
					Result = string.Empty;
					return Result;
				}
				object Val = default(object);
				this.FRecordSet.GetFieldAsVariant(1, Buffer, out Val);
				Result = SysUtils.Trim(CRFunctions._VarToStr(Val));
				this.FRecordSet.Close();
			}
			finally
			{
				Marshal.FreeHGlobal(Buffer);
			}
			return Result;
		}

		/// <summary>
		/// Prefers the configured database name, normalized, which avoids a round trip; only with
		/// no database set does it query the server. An empty cache counts as not cached.
		/// </summary>
		public override string GetCachedCatalog()
		{
			string Result = default(string);
			if (string.IsNullOrEmpty(this.FCachedCatalog))
			{
				if (!string.IsNullOrEmpty(this.FDatabase))
				{
					this.FCachedCatalog = this.FRecordSet.GetCommand().SQLInfo.NormalizeName(this.FDatabase, false, true);
				}
				else
				{
          this.FCachedCatalog = this.GetCurrentCatalog();
        }
      }
      Result = this.FCachedCatalog;
      return Result;
    }

		/// <summary>
		/// Same pattern as GetCurrentCatalog, but returns the current user name from SELECT USER as
		/// the schema.
		/// </summary>
		public override string GetCurrentSchema()
		{
			string Result = default(string);
			if (!this.FConnected)
			{
				throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SConnectionIsClosed"));
			}
			this.CheckRecordSet();
			this.FRecordSet.SetSQL("SELECT USER");
			this.FRecordSet.Open();
			nint Buffer = default(nint);
			this.FRecordSet.AllocRecBuf(out Buffer);
			try
			{
				this.FRecordSet.GetNextRecord(Buffer);
				if (this.FRecordSet.Eof)
				{
					Result = string.Empty;
					return Result;
				}
				object Val = default(object);
				this.FRecordSet.GetFieldAsVariant(1, Buffer, out Val);
				Result = SysUtils.Trim(CRFunctions._VarToStr(Val));
				this.FRecordSet.Close();
			}
			finally
			{
				Marshal.FreeHGlobal(Buffer);
			}
			return Result;
		}

	}

	[Borland.Delphi.TUnitNameAttribute("Devart.ASEDac.ASEClassesUni")]
	public partial class TASECommand : TODBCCommand
	{
		/// <summary>
		/// Only parameters with data type code 8 are changed: their precision is forced to 19 and
		/// the scale is left as passed in.
		/// </summary>
		protected internal override void SetSpecificParamPrec(TODBCParamDesc Param, ref int Prec, ref int Scale)
		{
			ushort LDataType = default(ushort);
			LDataType = Param.GetDataType();
			if (LDataType == 8)
			{
				Prec = 19;
			}
		}

		/// <summary>
		/// Makes commands create TASEParamDesc, which starts with millisecond handling off.
		/// </summary>
		public override TParamDesc.SelfClass GetParamDescType()
		{
			TParamDesc.SelfClass Result = default(TParamDesc.SelfClass);
			Result = TASEParamDesc.ASEParamDescMeta.Instance;
			return Result;
		}

	}

	[Borland.Delphi.TUnitNameAttribute("Devart.ASEDac.ASEParserUni")]
	public partial class TASEParser : TSQLParser
	{
		/// <summary>
		/// The ASE keyword table is set after base setup so the base cannot overwrite it.
		/// </summary>
		protected internal override void InitParser()
		{
			base.InitParser();
			this.FKeywordLexems = Devart.ASEDac.Units.ASEParserUni.ASEKeywordLexems;
		}

		public TASEParser([In] string Text) : base(Text)
		{
		}

		public TASEParser([In] TStream Stream, [DefaultParameterValue(null)] System.Text.Encoding AEncoding) : base(Stream, AEncoding)
		{
		}

		public TASEParser() : base()
		{
		}
	}

	[Borland.Delphi.TUnitNameAttribute("Devart.ASEDac.ASEClassesUni")]
	public partial class TASEParamDesc : TODBCParamDesc
	{
		public TASEParamDesc() : base()
		{
			// Parameters created for ASE commands start with millisecond support disabled.
			FEnableMSec = false;
		}
	}

	[Borland.Delphi.TUnitNameAttribute("Devart.ASEDac.ASEClassesUni")]
	public partial class TASETransaction : TODBCTransaction
	{
		/// <summary>
		/// Uses the transaction's first connection; CheckActive runs first so no statement is sent
		/// without an active transaction. Name is appended to the SQL text as given.
		/// </summary>
		public override void Savepoint([In] string Name)
		{
			this.CheckActive();
			TODBCConnection LConnection = this.FConnections[0] as TODBCConnection;
			LConnection.ExecSQL("SAVE TRANSACTION " + Name);
		}

		public override void ReleaseSavepoint([In] string Name)
		{
			// Always throws; no release statement is ever issued.
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SOperationNotSupported"));
		}

		public override void RollbackToSavepoint([In] string Name)
		{
			// Rolls back to a savepoint set by Savepoint, on the same first connection.
			this.CheckActive();
			TODBCConnection LConnection = this.FConnections[0] as TODBCConnection;
			LConnection.ExecSQL("ROLLBACK " + Name);
		}

	}

	[Borland.Delphi.TUnitNameAttribute("Devart.ASEDac.ASEServicesUni")]
	public partial class TASEServerEnumerator : TCRServerEnumerator
	{
		/// <summary>
		/// Clears List, then reads the SYBASE install path from the registry key
		/// SOFTWARE\SYBASE\Setup and opens ini\sql.ini under it. If the key or the file is absent,
		/// List stays empty. Results are gathered in TempList and copied into List at the end.
		/// </summary>
		public override void GetServerList(TStrings List)
		{
			List.Clear();
			TStringList TempList = new TStringList();
			TRegistry Reg = new TRegistry();
			try
			{
				Reg.RootKey = 0x80000002u;
				if (Reg.OpenKeyReadOnly("SOFTWARE\\SYBASE\\Setup"))
				{
					string LPath = Reg.ReadString("SYBASE");
					if (SysUtils.FileExists(LPath + "\\ini\\sql.ini"))
					{
						TIniFile LFile = new TIniFile(LPath + "\\ini\\sql.ini");
						TStringList LSections = new TStringList();
						try
						{
							LFile.ReadSections(LSections);
							int i = default(int);
							int LLast = LSections.Count - 1;
							if (LLast >= i)
							{
								string LKeyWord = default(string);
								int TempBounds = LLast + 1;
								do
								{
									// A section's master entry is preferred over its query entry.
									if (LFile.ValueExists(LSections.get_Strings(i), "master"))
									{
										LKeyWord = "master";
									}
									else if (LFile.ValueExists(LSections.get_Strings(i), "query"))
									{
										LKeyWord = "query";
									}
									else
									{
										return;
									}
									TStringList LItem = new TStringList();
									try
									{
										LItem.Delimiter = ',';
										LItem.DelimitedText = LFile.ReadString(LSections.get_Strings(i), LKeyWord, string.Empty);
										// The entry is split on commas; the second item becomes
										// the list text and the third, converted to an integer, is
										// stored as its object. For x,host1,5000 this adds host1
										// with 5000. StrToInt throws on a non-numeric third item.
										TempList.AddObject(LItem.get_Strings(1), SysUtils.StrToInt(LItem.get_Strings(2)));
									}
									finally
									{
										LItem.Free();
									}
									i = i + 1;
								} while (!(i == TempBounds));
							}
							CRFunctions.AssignStrings(TempList, List);
						}
						finally
						{
							LSections.Free();
							LFile.Free();
						}
					}
				}
			}
			finally
			{
				Reg.Free();
				TempList.Free();
			}
		}
	}

	[Borland.Delphi.TUnitNameAttribute("Devart.ASEDac.ASEClassesUni")]
	public partial class TASERecordSet : TODBCRecordSet
	{
		protected internal override void CreateCommand()
		{
			// Record sets get ASE commands, so their parameters follow the ASE precision and
			// descriptor rules.
			this.SetCommand(new TASECommand());
		}
	}




	[Borland.Delphi.TUnitNameAttribute("Devart.ASEDac.ASEClassesUni")]
	public partial class TASELoader : TODBCLoader
	{
		protected internal override void CreateCommand()
		{
			// The loader gets the same ASE command type as record sets.
			this.FCommand = new TASECommand();
		}
	}

	[Borland.Delphi.TUnitNameAttribute("Devart.ASEDac.ASEClassesUni")]
	public partial class TASEMetaData : TODBCMetaData
	{
		/// <summary>
		/// Separate record set for the Databases query so it leaves FRecordSet alone; created in
		/// the constructor and freed in Dispose.
		/// </summary>
		protected internal TASERecordSet FRecordSet2;
		protected internal override void InternalGetMetaDataKindsList(TStringList List)
		{
			base.InternalGetMetaDataKindsList(List);
			List.Add("Databases");
			// Sorting after the add keeps the combined list in order.
			List.Sort();
		}

		/// <summary>
		/// Binds FRecordSet2 to the main record set's connection, opens a query over
		/// master.dbo.sysdatabases and returns the record set itself; Restrictions are not used.
		/// The returned object stays owned by this metadata instance.
		/// </summary>
		protected internal override TData GetDatabases(TStrings Restrictions)
		{
			TData Result = default(TData);
			this.FRecordSet2.SetConnection(this.FRecordSet.GetCommand().GetConnection());
			this.FRecordSet2.SetSQL("SELECT name AS DATABASE_NAME FROM master.dbo.sysdatabases");
			this.FRecordSet2.Open();
			Result = this.FRecordSet2;
			return Result;
		}

		public TASEMetaData() : base()
		{
			this.FRecordSet2 = new TASERecordSet();
			this.FRecordSet2.SetProp(22, true);
			this.FRecordSet2.SetProp(27, false);
		}

		public override void Dispose()
		{
			// Frees FRecordSet2 before the base cleanup; the flag makes repeated calls harmless.
			if (!this.Disposed_)
			{
				this.FRecordSet2.Free();
				base.Dispose();
				this.Disposed_ = true;
			}
		}

	}

}
