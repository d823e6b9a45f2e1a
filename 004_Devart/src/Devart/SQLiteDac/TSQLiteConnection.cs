/*
 * Wraps an SQLite database handle as a connection: it opens and closes the file, applies
 * per-connection settings and turns SQLite result codes into exceptions. Settings arrive through
 * SetProp. Each one is stored in a field and, when the connection is already open, applied at once
 * through its Internal* method; otherwise Connect applies it after opening. Connect loads the
 * client library, opens the database, sends the key, probes the schema and then replays the stored
 * settings. ExecCommand, the collation manager, the function manager and the type helper are all
 * created lazily. The Check, CheckExtended and ProcessError methods are the common path from a
 * failed API call to a thrown error.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Devart.SQLiteDac.Units;
using Devart.Dac.Units;
namespace Devart.SQLiteDac
{
	[TUnitNameAttribute("Devart.SQLiteDac.LiteClassesUni")]
	public partial class TSQLiteConnection : Devart.Dac.TCRConnection
	{
		internal TSQLiteCommand FCommand;
		
		internal TSQLiteTypes FLiteTypes;
		
		internal TSQLiteCollationManager FCollationManager;
		
		internal TSQLiteFunctionManager FFunctionManager;
		
		
		internal string FClientLibrary;
		
		internal bool FUseUnicode;
		
		internal bool FASCIIDataBase;
		
		internal string FEncryptionKey;
		
		internal string FDateFormat;
		
		internal string FTimeFormat;
		
		internal bool FEnableSharedCache;
		
		internal int FBusyTimeout;
		
		internal bool FReadUncommitted;
		
		internal bool FDefaultCollations;
		
		internal long FLastInsertId;
		
		internal bool FForeignKeys;
		
		internal bool FForceCreateDatabase;
		
		/// <summary>
		/// Loaded SQLite entry points plus the open handle (FAPI.SQLite); IntPtr.Zero there means
		/// no handle is open.
		/// </summary>
		internal TSQLite3API FAPI;
		
		/// <summary>
		/// Changing the value closes an open connection first. Setting the same value again leaves
		/// the connection alone.
		/// </summary>
		internal void SetASCIIDataBase([In] bool Value)
		{
			#region
			{
				if (FASCIIDataBase != Value)
				{
					Disconnect();
				}
				FASCIIDataBase = Value;
			}
			#endregion
		}
		
		/// <summary>
		/// Same pattern as the other setters: store first, then push to SQLite only when connected;
		/// Connect replays the stored value later otherwise.
		/// </summary>
		internal void SetBusyTimeout([In] int Value)
		{
			#region
			{
				FBusyTimeout = Value;
				if (FConnected)
				{
					InternalSetBusyTimeout(FBusyTimeout);
				}
			}
			#endregion
		}
		
		internal void SetReadUncommitted([In] bool Value)
		{
			#region
			{
				FReadUncommitted = Value;
				if (FConnected)
				{
					InternalSetReadUncommitted(FReadUncommitted);
				}
			}
			#endregion
		}
		
		internal void SetDefaultCollations([In] bool Value)
		{
			#region
			{
				FDefaultCollations = Value;
				if (FConnected)
				{
					InternalSetDefaultCollations(Value);
				}
			}
			#endregion
		}
		
		internal void SetForeignKeys([In] bool Value)
		{
			#region
			{
				FForeignKeys = Value;
				if (FConnected)
				{
					InternalSetForeignKeys(FForeignKeys);
				}
			}
			#endregion
		}
		
		/// <summary>
		/// Lazily builds the internal command bound to this connection; repeated calls keep the
		/// same instance.
		/// </summary>
		internal void CheckCommand()
		{
			#region
			{
				if (FCommand == null)
				{
					FCommand = new TSQLiteCommand();
					FCommand.SetConnection(this);
				}
			}
			#endregion
		}
		
		protected internal void ExecCommand([In] string SQL)
		{
			#region
			{
				CheckCommand();
				FCommand.SetSQL(SQL);
				FCommand.Execute(1);
			}
			#endregion
		}
		
		protected internal void InternalSetBusyTimeout([In] int Value)
		{
			#region
			{
				// Passes the field rather than the parameter; callers store FBusyTimeout before
				// calling, so both hold the same number.
				Check(FAPI.sqlite3_busy_timeout.Invoke(FAPI.SQLite, FBusyTimeout));
			}
			#endregion
		}
		
		protected internal void InternalSetReadUncommitted([In] bool Value)
		{
			#region
			{
				if (Value)
				{
					ExecCommand("PRAGMA read_uncommitted = true");
				}
				else
				{
					ExecCommand("PRAGMA read_uncommitted = false");
				}
			}
			#endregion
		}
		
		/// <summary>
		/// Registers or unregisters the built-in collations through the lazily created collation
		/// manager.
		/// </summary>
		protected internal void InternalSetDefaultCollations([In] bool Value)
		{
			#region
			{
				if (Value)
				{
					GetCollationManager().RegisterDefaultCollations();
				}
				else
				{
					GetCollationManager().UnRegisterDefaultCollations();
				}
			}
			#endregion
		}
		
		protected internal void InternalSetForeignKeys([In] bool Value)
		{
			#region
			{
				if (Value)
				{
					ExecCommand("PRAGMA foreign_keys = ON");
				}
				else
				{
					ExecCommand("PRAGMA foreign_keys = OFF");
				}
			}
			#endregion
		}
		
		protected internal new bool EnableBCD
		{
			get
			{
				bool result = default(bool);
				#region
				{
					result = base.EnableBCD;
				}
				#endregion
				return result;
			}
			set
			{
				#region
				{
					base.EnableBCD = value;
				}
				#endregion
			}
		}
		
		protected internal new bool EnableFMTBCD
		{
			get
			{
				bool result = default(bool);
				#region
				{
					result = base.EnableFMTBCD;
				}
				#endregion
				return result;
			}
			set
			{
				#region
				{
					base.EnableFMTBCD = value;
				}
				#endregion
			}
		}
		
		/// <summary>
		/// The key is copied into an unmanaged ANSI buffer for sqlite3_key, and the length passed
		/// is the string's character count (0 for null). The buffer is released after the call
		/// returns.
		/// </summary>
		protected internal void DecryptDatabase(string Key)
		{
			#region
			{
				IntPtr ptrKey = Marshal.StringToHGlobalAnsi(Borland.Delphi.Units.System.FromAnsiText(Borland.Delphi.Units.System.ToAnsiText(Key)));
				Check(FAPI.sqlite3_key.Invoke(FAPI.SQLite, ptrKey, Key != null ? Key.Length : 0));
				Marshal.FreeHGlobal(ptrKey);
			}
			#endregion
		}
		
		/// <summary>
		/// Unwraps a non-Exception object thrown from native or Delphi code, so LastError holds the
		/// real thrown object.
		/// </summary>
		private static object UnwrapException(Exception E)
		{
			RuntimeWrappedException wrapped = E as RuntimeWrappedException;
			return wrapped != null ? wrapped.WrappedException : E;
		}
		
		#region Constructors and Destructor
		/// <summary>
		/// Defaults: foreign keys and default collations on, busy timeout 0, no key, no shared
		/// cache; helpers stay null until their getters create them.
		/// </summary>
		public TSQLiteConnection() : base()
		{
			#region
			FBusyTimeout = 0;
			FEnableSharedCache = false;
			FEncryptionKey = "";
			FReadUncommitted = false;
			FCommand = null;
			FLiteTypes = null;
			FCollationManager = null;
			FForeignKeys = true;
			FDefaultCollations = true;
			FFunctionManager = null;
			FForceCreateDatabase = false;
			FAPI = new TSQLite3API();
			#endregion
		}
		
		/// <summary>
		/// Disconnects before freeing helpers and the API so the handle is closed while the entry
		/// points are still loaded. Disposed_ makes a second call a no-op.
		/// </summary>
		public override void Dispose()
		{
			#region
			{
				if (!Disposed_)
				{
					Disconnect();
					FFunctionManager?.Free();
					FCollationManager?.Free();
					FLiteTypes?.Free();
					FCommand?.Free();
					FAPI.Free();
					base.Dispose();
					Disposed_ = true;
				}
			}
			#endregion
		}
		#endregion
		
		public override Devart.Dac.TCRCommand.CommandClass GetCommandClass()
		{
			Devart.Dac.TCRCommand.CommandClass result = default(Devart.Dac.TCRCommand.CommandClass);
			#region
			{
				result = TSQLiteCommand.SqliteCommandMeta.Instance;
			}
			#endregion
			return result;
		}
		
		public override Devart.Dac.TCRTransaction.TransactionClass GetTransactionClass()
		{
			Devart.Dac.TCRTransaction.TransactionClass result = default(Devart.Dac.TCRTransaction.TransactionClass);
			#region
			{
				result = TSQLiteTransaction.SQLiteTransactionFactory.Instance;
			}
			#endregion
			return result;
		}
		
		/// <summary>
		/// Returns true for handled ids. Unknown ids go to the base class, whose result is
		/// returned. Ids 1005, 1007, 1008, 1010 and 1013 go through setters so that an open
		/// connection reacts; the others only store the value for the next Connect.
		/// </summary>
		public override bool SetProp(int Prop, [In, Variant] object Value)
		{
			bool result = default(bool);
			#region
			{
				result = true;
				switch (Prop)
				{
				    case 38:
				    {
				    	FDatabase = VariantHelper.op_Implicit(Value);
				    	break;
				    }
				    
				    case 1002:
				    {
				    	FClientLibrary = VariantHelper.op_Implicit(Value);
				    	break;
				    }
				    
				    case 1001:
				    {
				    	FUseUnicode = VariantHelper.op_Implicit(Value);
				    	break;
				    }
				    
				    case 1005:
				    {
				    	SetASCIIDataBase(VariantHelper.op_Implicit(Value));
				    	break;
				    }
				    
				    case 1004:
				    {
				    	FEncryptionKey = VariantHelper.op_Implicit(Value);
				    	break;
				    }
				    
				    case 1006:
				    {
				    	FEnableSharedCache = VariantHelper.op_Implicit(Value);
				    	break;
				    }
				    
				    case 1007:
				    {
				    	SetBusyTimeout(VariantHelper.op_Implicit(Value));
				    	break;
				    }
				    
				    case 1008:
				    {
				    	SetReadUncommitted(VariantHelper.op_Implicit(Value));
				    	break;
				    }
				    
				    case 1011:
				    {
				    	FDateFormat = VariantHelper.op_Implicit(Value);
				    	break;
				    }
				    
				    case 1012:
				    {
				    	FTimeFormat = VariantHelper.op_Implicit(Value);
				    	break;
				    }
				    
				    case 1010:
				    {
				    	SetDefaultCollations(VariantHelper.op_Implicit(Value));
				    	break;
				    }
				    
				    case 1013:
				    {
				    	SetForeignKeys(VariantHelper.op_Implicit(Value));
				    	break;
				    }
				    
				    case 1015:
				    {
				    	FForceCreateDatabase = VariantHelper.op_Implicit(Value);
				    	break;
				    }
				    
				    default:
				    {
				    	result = base.SetProp(Prop, Value);
				    	break;
				    }
				}
			}
			#endregion
			return result;
		}
		
		/// <summary>
		/// Mirrors SetProp, plus id 49, which reads FLastInsertId and has no SetProp case, so it is
		/// read-only here.
		/// </summary>
		public override bool GetProp(int Prop, [Variant] out object Value)
		{
			bool result = default(bool);
			#region
			{
				result = true;
				switch (Prop)
				{
				    case 38:
				    {
				    	Value = VariantHelper.op_Implicit(FDatabase);
				    	break;
				    }
				    
				    case 49:
				    {
				    	Value = VariantHelper.op_Implicit(FLastInsertId);
				    	break;
				    }
				    
				    case 1001:
				    {
				    	Value = VariantHelper.op_Implicit(FUseUnicode);
				    	break;
				    }
				    
				    case 1002:
				    {
				    	Value = VariantHelper.op_Implicit(FClientLibrary);
				    	break;
				    }
				    
				    case 1005:
				    {
				    	Value = VariantHelper.op_Implicit(FASCIIDataBase);
				    	break;
				    }
				    
				    case 1004:
				    {
				    	Value = VariantHelper.op_Implicit(FEncryptionKey);
				    	break;
				    }
				    
				    case 1006:
				    {
				    	Value = VariantHelper.op_Implicit(FEnableSharedCache);
				    	break;
				    }
				    
				    case 1007:
				    {
				    	Value = VariantHelper.op_Implicit(FBusyTimeout);
				    	break;
				    }
				    
				    case 1008:
				    {
				    	Value = VariantHelper.op_Implicit(FReadUncommitted);
				    	break;
				    }
				    
				    case 1010:
				    {
				    	Value = VariantHelper.op_Implicit(FDefaultCollations);
				    	break;
				    }
				    
				    case 1011:
				    {
				    	Value = VariantHelper.op_Implicit(FDateFormat);
				    	break;
				    }
				    
				    case 1012:
				    {
				    	Value = VariantHelper.op_Implicit(FTimeFormat);
				    	break;
				    }
				    
				    case 1013:
				    {
				    	Value = VariantHelper.op_Implicit(FForeignKeys);
				    	break;
				    }
				    
				    case 1015:
				    {
				    	Value = VariantHelper.op_Implicit(FForceCreateDatabase);
				    	break;
				    }
				    
				    default:
				    {
				    	result = base.GetProp(Prop, out Value);
				    	break;
				    }
				}
			}
			#endregion
			return result;
		}
		
		/// <summary>
		/// A zero code returns silently. Otherwise the handle's last error code is preferred, with
		/// the passed code as the fallback when that is 0, and the handle's message is used; e.g.
		/// Check(5) with a last code of 0 reports 5.
		/// </summary>
		public void Check(int ErrorCode)
		{
			#region
			{
				
				int lastErrorCode = default(System.Int32);
				
				string ErrorMsg = default(string);
				if (ErrorCode != 0)
				{
					FAPI.GetLiteErrorCode(ref lastErrorCode);
					if (lastErrorCode == 0)
					{
						lastErrorCode = ErrorCode;
					}
					FAPI.GetLiteErrorMsg(ref ErrorMsg);
					ProcessError(lastErrorCode, ErrorMsg, Component);
				}
			}
			#endregion
		}
		
		/// <summary>
		/// When SQLite has no last error code recorded, the message comes from the predefined table
		/// for the passed code instead of from the handle. Connect uses this for calls made while
		/// no handle is usable yet.
		/// </summary>
		public void CheckExtended(int ErrorCode)
		{
			#region
			{
				
				int lastErrorCode = default(System.Int32);
				
				string ErrorMsg = default(string);
				if (ErrorCode != 0)
				{
					FAPI.GetLiteErrorCode(ref lastErrorCode);
					if (lastErrorCode != 0)
					{
						Check(lastErrorCode);
					}
					else
					{
						FAPI.GetPredefinedErrorMsg(ErrorCode, ref ErrorMsg);
						ProcessError(ErrorCode, ErrorMsg, Component);
					}
				}
			}
			#endregion
		}
		
		/// <summary>
		/// DoError may clear Fail to swallow the error. If Fail stays true, ownership of E passes
		/// to the throw and it is not freed. If Fail is cleared, E is freed and SysUtils.Abort ends
		/// the call instead.
		/// </summary>
		public virtual void ProcessError(int ErrorCode, string ErrorMsg, object Component)
		{
			#region
			{
				
				ESQLiteError E = default(ESQLiteError);
				
				bool Fail = default(bool);
				bool NeedFreeError = true;
				E = new ESQLiteError(ErrorCode, ErrorMsg);
				try
				{
					E.Component = Component as System.ComponentModel.Component;
					Fail = true;
					DoError(E, ref Fail);
					if (Fail)
					{
						NeedFreeError = false;
					}
				}
				finally
				{
					if (NeedFreeError)
					{
						E.Free();
					}
				}
				if (Fail)
				{
					throw E;
				}
				SysUtils.Abort();
			}
			#endregion
		}
		
		/// <summary>
		/// Does nothing when already connected. The outer catch only records the exception in
		/// LastError before rethrowing.
		/// </summary>
		public override void Connect([In] string ConnectString)
		{
			#region
			if (!FConnected)
			{
				IntPtr databaseName = default(IntPtr);
				// Unless forced creation is on, a name that is neither the in-memory nor the
				// temporary database name must be an existing file. Otherwise Connect throws
				// before any library load.
				if (!FForceCreateDatabase)
				{
					// the names of an in-memory and of a temporary database are texts of the unit's keys
					if (FDatabase != Borland.Delphi.Units.System.LoadResString(typeof(LiteConstsUni), LiteConstsUni.SInMemoryDB))
					{
				    	if (FDatabase != Borland.Delphi.Units.System.LoadResString(typeof(LiteConstsUni), LiteConstsUni.STempDB))
						{
				    		if (!SysUtils.FileExists(FDatabase))
				    		{
				    			throw new Exception(SysUtils.Format(Borland.Delphi.Units.System.LoadResString(typeof(LiteConstsUni), LiteConstsUni.SDatabaseDoesntExist), new object[]{FDatabase}));
				    		}
				    	}
				    }
				}
				try
				{
					// The client library is loaded only once per API object; later Connects reuse
					// the loaded entry points.
					if (!FAPI.Initialized)
					{
						FAPI.Direct = false;
						FAPI.ClientLibrary = FClientLibrary;
				    	FAPI.Initialize();
				    }
				    FAPI.SQLite = IntPtr.Zero;
				    try
				    {
				    	// Shared-cache mode is set before sqlite3_open because it affects
				    	// connections opened afterwards.
				    	if (FEnableSharedCache)
				    	{
				    		CheckExtended(FAPI.sqlite3_enable_shared_cache.Invoke(1));
				    	}
				    	else
				    	{
				    		CheckExtended(FAPI.sqlite3_enable_shared_cache.Invoke(0));
				    	}
				    	// The file name is UTF-8 encoded before marshalling, whatever the ASCII
				    	// and Unicode settings are. The buffer is freed right after sqlite3_open.
				    	databaseName = Marshal.StringToHGlobalAnsi(Borland.Delphi.Units.System.FromAnsiText(CRFunctions.Utf8Encode(FDatabase).Data));
				    	CheckExtended(FAPI.sqlite3_open.Invoke(databaseName, out FAPI.SQLite));
				    	Marshal.FreeHGlobal(databaseName);
				    	CheckExtended(FAPI.sqlite3_extended_result_codes.Invoke(FAPI.SQLite, 1));
				    	// The key is sent right after opening and before the probe query, so the
				    	// probe reads an encrypted file through the key.
				    	if (!string.IsNullOrEmpty(FEncryptionKey))
				    	{
				    		DecryptDatabase(FEncryptionKey);
				    	}
				    	// Reading sqlite_master makes a missing key, a wrong key or an unreadable
				    	// file fail here rather than on the first user query.
				    	try
				    	{
				    		ExecCommand("select * from sqlite_master");
				    	}
				    	catch (Exception E)
				    	{
				    		Borland.Delphi.Units.System.LastError = UnwrapException(E);
				    		throw;
				    	}
				    	FConnected = true;
				    	// Stored settings are replayed in a fixed order. Collations are registered
				    	// only when enabled, because none exist yet on a fresh handle.
				    	InternalSetBusyTimeout(FBusyTimeout);
				    	InternalSetReadUncommitted(FReadUncommitted);
				    	InternalSetForeignKeys(FForeignKeys);
				    	if (FDefaultCollations)
				    	{
				    		InternalSetDefaultCollations(FDefaultCollations);
				    	}
				    	// Marks the handle as owned by this object, so Disconnect closes it.
				    	FNativeConnection = true;
				    	GetFunctionManager().RegistrAllFunctions();
				    	base.Connect(ConnectString);
				    }
				    catch (Devart.Dac.EFailOver EF)
				    {
				    	Borland.Delphi.Units.System.LastError = EF;
				    	Borland.Delphi.Units.System.LastError = null;
				    }
				    catch (Exception E)
				    {
				    	// On failure the half-opened handle is closed and zeroed and FConnected is
				    	// cleared, so a later Connect starts from scratch.
				    	Borland.Delphi.Units.System.LastError = UnwrapException(E);
				    	if (FAPI.SQLite != IntPtr.Zero)
				    	{
				    		FAPI.sqlite3_close.Invoke(FAPI.SQLite);
				    		FAPI.SQLite = IntPtr.Zero;
				    	}
				    	FConnected = false;
				    	throw;
				    }
				}
				catch (Exception E)
				{
					Borland.Delphi.Units.System.LastError = UnwrapException(E);
					throw;
				}
			}
			#endregion
		}
		
		/// <summary>
		/// FConnected is cleared first and the handle is zeroed in finally, so the object counts as
		/// disconnected even when sqlite3_close reports an error through Check. The handle is
		/// closed only when this object opened it.
		/// </summary>
		public override void Disconnect()
		{
			#region
			if (FConnected)
			{
				FConnected = false;
				try
				{
					if (FNativeConnection)
					{
						Check(FAPI.sqlite3_close.Invoke(FAPI.SQLite));
					}
				}
				finally { FAPI.SQLite = IntPtr.Zero; FNativeConnection = true; }
			}
			#endregion
		}
		
		public override bool CheckIsValid()
		{
			bool result = default(bool);
			#region
			{
				result = true;
			}
			#endregion
			return result;
		}
		
		/// <summary>
		/// Copies settings, not the open state. The API object is uninitialized, takes the source's
		/// setup and gets a zero handle, so the copy must Connect itself.
		/// </summary>
		public override void Assign(Devart.Dac.TCRConnection Source)
		{
			#region
			{
				base.Assign(Source);
				TSQLiteConnection tmpSource = Source as TSQLiteConnection;
				FDatabase = tmpSource.FDatabase;
				FClientLibrary = tmpSource.FClientLibrary;
				FASCIIDataBase = tmpSource.FASCIIDataBase;
				FBusyTimeout = tmpSource.FBusyTimeout;
				FDefaultCollations = tmpSource.FDefaultCollations;
				FEncryptionKey = tmpSource.FEncryptionKey;
				FEnableSharedCache = tmpSource.FEnableSharedCache;
				FReadUncommitted = tmpSource.FReadUncommitted;
				FUseUnicode = tmpSource.FUseUnicode;
				FForeignKeys = tmpSource.FForeignKeys;
				FAPI.UnInitialize();
				FAPI.Assign(tmpSource.FAPI);
				FAPI.SQLite = IntPtr.Zero;
			}
			#endregion
		}
		
		/// <summary>
		/// Shares an open connection from another instance. Assign zeroes the handle, so FAPI is
		/// assigned from the source again afterwards. FNativeConnection false makes Disconnect skip
		/// sqlite3_close on the borrowed handle.
		/// </summary>
		public override void AssignConnect(Devart.Dac.TCRConnection Source)
		{
			#region
			if (!Object.Equals(Source, this))
			{
				Disconnect();
				if (Source != null)
				{
					TSQLiteConnection FConnection = Source as TSQLiteConnection;
					Assign(FConnection);
					FAPI.Assign(FConnection.FAPI);
					FInternalTransaction.AssignConnect(FConnection.FInternalTransaction);
					
					FConnected = true;
					FNativeConnection = false;
				}
			}
			#endregion
		}
		
		/// <summary>
		/// Both server version methods return the client library version, since SQLite has no
		/// separate server.
		/// </summary>
		public override string GetServerVersion()
		{
			string result = default(string);
			#region
			{
				
				string client_version = GetClientVersion();
				result = client_version;
			}
			#endregion
			return result;
		}
		
		public override string GetServerVersionFull()
		{
			string result = default(string);
			#region
			{
				
				string client_version_full = GetClientVersion();
				result = client_version_full;
			}
			#endregion
			return result;
		}
		
		public override string GetClientVersion()
		{
			string result = default(string);
			#region
			{
				// Reads the version text that sqlite3_libversion returns and passes it through an
				// ANSI round trip.
				string VA = Borland.Delphi.Units.System.FromAnsiText(Borland.Delphi.Units.System.ToAnsiText(Marshal.PtrToStringAnsi(FAPI.sqlite3_libversion.Invoke())));
				result = VA;
			}
			#endregion
			return result;
		}
		
		public override bool CanChangeDatabase()
		{
			bool result = default(bool);
			#region
			{
				result = false;
			}
			#endregion
			return result;
		}
		
		public TSQLiteTypes GetTypes()
		{
			TSQLiteTypes result = default(TSQLiteTypes);
			#region
			{
				if (FLiteTypes == null)
				{
					FLiteTypes = new TSQLiteTypes(this);
				}
				result = FLiteTypes;
			}
			#endregion
			return result;
		}
		
		public TSQLiteCollationManager GetCollationManager()
		{
			TSQLiteCollationManager result = default(TSQLiteCollationManager);
			#region
			{
				if (FCollationManager == null)
				{
					FCollationManager = new TSQLiteCollationManager(this);
				}
				result = FCollationManager;
			}
			#endregion
			return result;
		}
		
		public TSQLiteFunctionManager GetFunctionManager()
		{
			TSQLiteFunctionManager result = default(TSQLiteFunctionManager);
			#region
			{
				if (FFunctionManager == null)
				{
					FFunctionManager = new TSQLiteFunctionManager(this);
				}
				result = FFunctionManager;
			}
			#endregion
			return result;
		}
		
		/// <summary>
		/// Returns false only when UseUnicode is off and ASCIIDataBase is on; e.g. UseUnicode=false
		/// with ASCIIDataBase=true gives false, and every other combination gives true.
		/// </summary>
		public bool IsUnicodeDataBase()
		{
			bool result = default(bool);
			#region
			{
				bool useUTF8 = default(bool);
				if (!FUseUnicode && FASCIIDataBase)
				{
					useUTF8 = false;
				}
				else
				{
					useUTF8 = true;
				}
				result = useUTF8;
			}
			#endregion
			return result;
		}
		
		/// <summary>
		/// Overloads without a flag take the encoding from IsUnicodeDataBase; the flagged ones
		/// choose UTF-8 or plain ANSI text explicitly.
		/// </summary>
		public AnsiString EncodeString(AnsiString AString)
		{
			AnsiString result = default(AnsiString);
			#region
			{
				result = EncodeString(AString, IsUnicodeDataBase());
			}
			#endregion
			return result;
		}
		
		public AnsiString EncodeString(AnsiString AString, bool UseUTF8)
		{
			AnsiString result = default(AnsiString);
			#region
			{
				if (UseUTF8)
				{
					result = CRFunctions.Utf8Encode(Borland.Delphi.Units.System.FromAnsiText(AString.Data));
				}
				else
				{
					result = AString;
				}
			}
			#endregion
			return result;
		}
		
		public AnsiString EncodeString(string WString)
		{
			AnsiString result = default(AnsiString);
			#region
			{
				result = EncodeString(WString, IsUnicodeDataBase());
			}
			#endregion
			return result;
		}
		
		public AnsiString EncodeString(string WString, bool UseUTF8)
		{
			AnsiString result = default(AnsiString);
			#region
			{
				if (UseUTF8)
				{
					result = CRFunctions.Utf8Encode(WString);
				}
				else
				{
					result.Data = Borland.Delphi.Units.System.ToAnsiText(WString);
				}
			}
			#endregion
			return result;
		}
		
		public AnsiString DecodeStringA(AnsiString AString)
		{
			AnsiString result = default(AnsiString);
			#region
			{
				result = DecodeStringA(AString, IsUnicodeDataBase());
			}
			#endregion
			return result;
		}
		
		/// <summary>
		/// With UTF-8, the bytes are decoded and then converted back to ANSI, so characters outside
		/// the ANSI code page depend on that conversion.
		/// </summary>
		public AnsiString DecodeStringA(AnsiString AString, bool UseUTF8)
		{
			AnsiString result = default(AnsiString);
			#region
			{
				if (UseUTF8)
				{
					result.Data = Borland.Delphi.Units.System.ToAnsiText(CRFunctions.Utf8Decode(AString));
				}
				else
				{
					result = AString;
				}
			}
			#endregion
			return result;
		}
		
		public string DecodeStringW(AnsiString AString)
		{
			string result = default(string);
			#region
			{
				result = DecodeStringW(AString, IsUnicodeDataBase());
			}
			#endregion
			return result;
		}
		
		public string DecodeStringW(AnsiString AString, bool UseUTF8)
		{
			string result = default(string);
			#region
			{
				if (UseUTF8)
				{
					result = CRFunctions.Utf8Decode(AString);
				}
				else
				{
					result = Borland.Delphi.Units.System.FromAnsiText(AString.Data);
				}
			}
			#endregion
			return result;
		}
		
		/// <summary>
		/// Re-keys the open database with NewKey, using the same buffer handling and length rule as
		/// DecryptDatabase. Errors go through CheckExtended.
		/// </summary>
		public void EncryptDatabase(string NewKey)
		{
			#region
			{
				IntPtr ptrKey = Marshal.StringToHGlobalAnsi(Borland.Delphi.Units.System.FromAnsiText(Borland.Delphi.Units.System.ToAnsiText(NewKey)));
				CheckExtended(FAPI.sqlite3_rekey.Invoke(FAPI.SQLite, ptrKey, NewKey != null ? NewKey.Length : 0));
				Marshal.FreeHGlobal(ptrKey);
			}
			#endregion
		}
		[Browsable(false)]
		public bool ASCIIDataBase
		{
			get
			{
				bool result = default(bool);
				#region
				{
					result = FASCIIDataBase;
				}
				#endregion
				return result;
			}
		}
		[Browsable(false)]
		public bool UseUnicode
		{
			get
			{
				bool result = default(bool);
				#region
				{
					result = FUseUnicode;
				}
				#endregion
				return result;
			}
		}
		[Browsable(false)]
		public string DateFormat
		{
			get
			{
				string result = default(string);
				#region
				{
					result = FDateFormat;
				}
				#endregion
				return result;
			}
		}
		[Browsable(false)]
		public string TimeFormat
		{
			get
			{
				string result = default(string);
				#region
				{
					result = FTimeFormat;
				}
				#endregion
				return result;
			}
		}
		[Browsable(false)]
		public bool ForeignKeys
		{
			get
			{
				bool result = default(bool);
				#region
				{
					result = FForeignKeys;
				}
				#endregion
				return result;
			}
		}
		/// <summary>
		/// Exposes the loaded entry points and the handle so commands and helpers can call SQLite
		/// directly.
		/// </summary>
		[Browsable(false)]
		public TSQLite3API API
		{
			get
			{
				TSQLite3API result = default(TSQLite3API);
				#region
				{
					result = FAPI;
				}
				#endregion
				return result;
			}
		}
	}
}
