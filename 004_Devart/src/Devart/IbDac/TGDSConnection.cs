/*
 * Wraps the client library's C API for one database session, its transactions and its event
 * alerts. TGDSConnection builds a database parameter buffer from its settings and attaches with
 * isc_attach_database. It then reads the server version and dialect, and sends failing calls
 * through Check and IBCError to raise EIBCError. TGDSTransaction builds a transaction parameter
 * buffer and starts one transaction across all its connections with isc_start_multiple; it starts,
 * ends and reports errors through its first connection's library. TGDSAlerter splits its event
 * names into groups, each served by a TGDSAlerterThread that queues events on the connection's
 * database handle and posts counts to a utility window. Handles and status vectors live in
 * unmanaged memory, so a connection's library must be loaded by Connect or CreateDatabase before
 * transactions or alerters use it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Devart.Dac;
using Devart.Dac.IbDacProvider;
using Devart.IbDac.Units;

namespace Devart.IbDac
{
	/// <summary>
	/// A connection of the client library: the database handle that isc_attach_database fills,
	/// the charset and dialect the commands read, and the error path that turns a status vector
	/// into EIBCError.
	/// </summary>
	public partial class TGDSConnection
	{
		/// <summary>
		/// The loaded client library's entry points, looked up by FClientLibrary in Connect or
		/// CreateDatabase; null until one of them runs, and transactions and alerters call through
		/// it.
		/// </summary>
		protected internal TGDS FGDS;
		protected internal IntPtr FDatabaseHandle;
		protected internal IntPtr FStatusVector;
		protected internal string FClientLibrary = "";
		/// <summary>
		/// Replaced by "UTF8" on Connect whenever FUseUnicode is set, whatever SetProp stored here.
		/// </summary>
		protected internal string FCharset = "";
		protected internal string FRole = "";
		protected internal _TIBCProtocol FProtocol;
		protected internal TStrings FParams;
		/// <summary>
		/// The requested dialect; Connect lowers it to FDBSQLDialect when the database's is lower,
		/// e.g. 3 requested on a dialect-1 database leaves 1.
		/// </summary>
		protected internal int FSQLDialect = 3;
		protected internal int FDBSQLDialect = 3;
		protected internal bool FUseUnicode;
		protected internal int FCharsetId;
		protected internal int FDBCharsetId;
		/// <summary>
		/// Bytes per character of the connection charset, set by Connect from CharsetLength; 1
		/// before the first connect.
		/// </summary>
		protected internal int FCharLength = 1;
		protected internal bool FSimpleNumericMap = true;
		protected internal bool FEnableMemos;
		protected internal string FServerVersion = "";
		protected internal bool FIsFBServer;
		/// <summary>
		/// True only while IBCError runs the OnError callback, so code reached from that handler
		/// can tell an error is being processed.
		/// </summary>
		public bool InProcessError;

		public TGDSConnection()
		{
			// Allocated once per object and kept for its lifetime; Connect, Disconnect and
			// DropDatabase only rewrite the pointer inside, and the cell's own address is what the
			// client calls receive.
			FDatabaseHandle = Marshal.AllocHGlobal(IntPtr.Size);
			Marshal.WriteIntPtr(FDatabaseHandle, IntPtr.Zero);
			FStatusVector = Marshal.AllocHGlobal(20 * IntPtr.Size);
		}

		public override TCRCommand.CommandClass GetCommandClass()
		{
			return TGDSCommand.CommandClassInfo.Instance;
		}

		public override TCRTransaction.TransactionClass GetTransactionClass()
		{
			return TGDSTransaction.TransactionClassInfo.Instance;
		}

		public TGDS GDS
		{
			get { return FGDS; }
		}

		/// <summary>The handle of the attached database (the value isc_attach_database wrote).</summary>
		public IntPtr GetDatabaseHandle()
		{
			return Marshal.ReadIntPtr(FDatabaseHandle);
		}

		/// <summary>Keeps a copy of the parameters (the callers free their list after handing it in).</summary>
		public void SetParams(TStrings Params)
		{
			FParams = new TStringList();
			FParams.Assign(Params);
		}

		/// <summary>Server "" opens a local database; else host[/port]:database (TCP), \\host\database (NetBEUI) or host@database (SPX).</summary>
		protected internal string GetDatabaseName()
		{
			if (FServer == "")
				return FDatabase;
			switch (FProtocol)
			{
				case _TIBCProtocol._NetBEUI: return "\\\\" + FServer + "\\" + FDatabase;
				case _TIBCProtocol._SPX: return FServer + "@" + FDatabase;
				// With Server "db1", Port 3050 and Database "/data/a.fdb" this gives
				// "db1/3050:/data/a.fdb"; a zero port drops the "/3050" part.
				default: return FServer + (FPort != 0 ? "/" + FPort.ToString() : "") + ":" + FDatabase;
			}
		}

		/// <summary>
		/// Appends one buffer item: the item code, a single length byte cast from the byte count,
		/// then the UTF-8 bytes; "user" gives the code, 4, then four bytes.
		/// </summary>
		private static void AddDPBString(List<byte> DPB, byte Item, string Value)
		{
			byte[] Bytes = Encoding.UTF8.GetBytes(Value);
			DPB.Add(Item);
			DPB.Add((byte)Bytes.Length);
			DPB.AddRange(Bytes);
		}

		public override void Connect(string ConnectString)
		{
			// A second Connect on an open connection does nothing, so changed settings only apply
			// after Disconnect.
			if (FConnected)
				return;
			// The library is chosen here rather than in the constructor, so a
			// SetProp(prClientLibrary) takes effect on the next connect.
			FGDS = IBCCallUni.GDSList.GetGDS(FClientLibrary);
			if (FUseUnicode)
				FCharset = "UTF8";
			List<byte> DPB = new List<byte>();
			// The buffer starts with the version byte; the name, password, charset and role items
			// are added only when non-empty, the dialect item always.
			DPB.Add(IBCCallUni.isc_dpb_version1);
			if (FUsername != "")
				AddDPBString(DPB, IBCCallUni.isc_dpb_user_name, FUsername);
			if (FPassword != "")
				AddDPBString(DPB, IBCCallUni.isc_dpb_password, FPassword);
			if (FCharset != "")
				AddDPBString(DPB, IBCCallUni.isc_dpb_lc_ctype, FCharset);
			if (FRole != "")
				AddDPBString(DPB, IBCCallUni.isc_dpb_sql_role_name, FRole);
			// Dialect item: code, length 4, then the int's bytes from BitConverter in machine
			// order, e.g. dialect 3 gives 03 00 00 00 on a little-endian machine.
			DPB.Add(IBCCallUni.isc_dpb_SQL_dialect);
			DPB.Add(4);
			DPB.AddRange(BitConverter.GetBytes(FSQLDialect));
			byte[] Name = Encoding.UTF8.GetBytes(GetDatabaseName());
			// The name is passed as a zero-terminated byte string, hence one extra byte for the
			// terminator written below.
			IntPtr NamePtr = Marshal.AllocHGlobal(Name.Length + 1);
			try
			{
				Marshal.Copy(Name, 0, NamePtr, Name.Length);
				Marshal.WriteByte(NamePtr, Name.Length, 0);
				// The attach call expects the handle cell to be zero on entry and writes the new
				// handle into it.
				Marshal.WriteIntPtr(FDatabaseHandle, IntPtr.Zero);
				// Check raises EIBCError on failure, so FConnected below is set only after a
				// successful attach; the name buffer is freed either way.
				Check(FGDS.isc_attach_database(FStatusVector, (short)Name.Length, NamePtr, FDatabaseHandle, (short)DPB.Count, DPB.ToArray()));
			}
			finally
			{
				Marshal.FreeHGlobal(NamePtr);
			}
			FConnected = true;
			// Must come after the attach and before the dialect clamp below, since it fills
			// FDBSQLDialect and the server version.
			ReadDatabaseInfo();
			// Unknown charset names map to id 0 (NONE), which makes FCharLength 1.
			FCharsetId = CharsetIdByName(FCharset);
			FCharLength = CharsetLength(FCharsetId);
			if (FDBSQLDialect < FSQLDialect)
				FSQLDialect = FDBSQLDialect;
		}

		/// <summary>
		/// Creates the database that Server and Database name (CREATE DATABASE followed by the
		/// parameter lines, such as USER 'name', PASSWORD 'word', PAGE_SIZE 8192), then connects to it.
		/// </summary>
		public void CreateDatabase()
		{
			// Loads the library as Connect does, since no attachment exists yet to supply it.
			FGDS = IBCCallUni.GDSList.GetGDS(FClientLibrary);
			// Quotes in the path are doubled, so a'b.fdb becomes 'a''b.fdb' inside the statement.
			string SQL = "CREATE DATABASE '" + GetDatabaseName().Replace("'", "''") + "'";
			// Each parameter line is appended after one blank, in list order, so each line must
			// already be a valid clause.
			if (FParams != null)
				for (int i = 0; i < FParams.Count; i++)
					SQL += " " + FParams[i];
			byte[] Text = Encoding.UTF8.GetBytes(SQL);
			IntPtr TextPtr = Marshal.AllocHGlobal(Text.Length + 1);
			// CREATE DATABASE through execute_immediate runs with a zero transaction handle and a
			// zero database handle; the call writes the new attachment into the database handle.
			IntPtr TrHandle = Marshal.AllocHGlobal(IntPtr.Size);
			try
			{
				Marshal.Copy(Text, 0, TextPtr, Text.Length);
				Marshal.WriteByte(TextPtr, Text.Length, 0);
				Marshal.WriteIntPtr(TrHandle, IntPtr.Zero);
				Marshal.WriteIntPtr(FDatabaseHandle, IntPtr.Zero);
				Check(FGDS.isc_dsql_execute_immediate(FStatusVector, FDatabaseHandle, TrHandle, (ushort)Text.Length, TextPtr, (ushort)FSQLDialect, IntPtr.Zero));
				// The attachment the statement made is closed here, so Connect below reattaches
				// with the full parameter buffer (charset, role, dialect).
				Check(FGDS.isc_detach_database(FStatusVector, FDatabaseHandle));
			}
			finally
			{
				Marshal.FreeHGlobal(TextPtr);
				Marshal.FreeHGlobal(TrHandle);
			}
			// Connect returns at once when FConnected is already true, in which case no new
			// attachment is made.
			Connect("");
		}

		/// <summary>Drops the connected database (isc_drop_database), which also detaches from it.</summary>
		public void DropDatabase()
		{
			// Needs an attached database; if the drop fails, Check throws and FConnected and the
			// handle stay as they were.
			Check(FGDS.isc_drop_database(FStatusVector, FDatabaseHandle));
			FConnected = false;
			Marshal.WriteIntPtr(FDatabaseHandle, IntPtr.Zero);
		}

		/// <summary>The server's version string and the database's dialect, through isc_database_info.</summary>
		protected internal void ReadDatabaseInfo()
		{
			// Three info items and the end marker; the reply is a run of item byte, 2-byte
			// little-endian length and data, ending with isc_info_end.
			byte[] Items = { IBCCallUni.isc_info_version, IBCCallUni.frb_info_firebird_version, IBCCallUni.isc_info_db_SQL_dialect, IBCCallUni.isc_info_end };
			IntPtr ItemsPtr = Marshal.AllocHGlobal(Items.Length);
			IntPtr Buffer = Marshal.AllocHGlobal(1024);
			try
			{
				Marshal.Copy(Items, 0, ItemsPtr, Items.Length);
				Check(FGDS.isc_database_info(FStatusVector, FDatabaseHandle, (short)Items.Length, ItemsPtr, 1024, Buffer));
				byte[] Res = new byte[1024];
				Marshal.Copy(Buffer, Res, 0, Res.Length);
				int i = 0;
				while (i < Res.Length && Res[i] != IBCCallUni.isc_info_end)
				{
					byte Item = Res[i];
					// Little-endian length: bytes 0x05 0x00 mean five data bytes follow.
					int Len = Res[i + 1] | (Res[i + 2] << 8);
					int Data = i + 3;
					// A truncated or error reply stops parsing; fields not yet read keep their
					// earlier values.
					if (Item == IBCCallUni.isc_info_truncated || Item == IBCCallUni.isc_info_error)
						break;
					if (Item == IBCCallUni.isc_info_version || Item == IBCCallUni.frb_info_firebird_version)
					{
						// a count of strings, each one with its length byte
						string Version = Encoding.ASCII.GetString(Res, Data + 2, Res[Data + 1]);
						// The library-specific version item marks the server kind and always
						// replaces the stored string; the generic version item is stored only
						// while nothing is stored yet.
						if (Item == IBCCallUni.frb_info_firebird_version)
							FIsFBServer = true;
						if (Item == IBCCallUni.frb_info_firebird_version || FServerVersion == "")
							FServerVersion = Version;
					}
					else if (Item == IBCCallUni.isc_info_db_SQL_dialect)
						FDBSQLDialect = Len == 1 ? Res[Data] : BitConverter.ToInt32(Res, Data);
					// Moves past this item's data to the next item byte; a dialect item of length
					// 1 is read as that byte, otherwise as a 4-byte int.
					i = Data + Len;
				}
			}
			finally
			{
				Marshal.FreeHGlobal(ItemsPtr);
				Marshal.FreeHGlobal(Buffer);
			}
		}

		public override void Disconnect()
		{
			// Disconnect on a closed connection does nothing; the flag is cleared before
			// detaching, so a failing detach still leaves the connection marked closed.
			if (!FConnected)
				return;
			FConnected = false;
			if (GetDatabaseHandle() != IntPtr.Zero)
				Check(FGDS.isc_detach_database(FStatusVector, FDatabaseHandle));
			// Reached only when detach succeeded or no handle was held; a throwing detach leaves
			// the handle value in place.
			Marshal.WriteIntPtr(FDatabaseHandle, IntPtr.Zero);
		}

		public override void Dispose()
		{
			// The unmanaged cells are freed in finally even when Disconnect throws, so the object
			// cannot be reused afterwards.
			if (!Disposed_)
			{
				try
				{
					Disconnect();
				}
				finally
				{
					Marshal.FreeHGlobal(FDatabaseHandle);
					Marshal.FreeHGlobal(FStatusVector);
					base.Dispose();
				}
			}
		}

		public bool IsFBServer()
		{
			return FIsFBServer;
		}

		private int GetServerVersionPart(int Index)
		{
			// Takes the first "V<major>.<minor>" in the version string, e.g. "xx-V2.5.9" gives 2
			// and 5; without a match both parts are 0.
			Match M = Regex.Match(FServerVersion, "V(\\d+)\\.(\\d+)");
			return M.Success ? int.Parse(M.Groups[Index].Value) : 0;
		}

		public int GetMajorServerVersion()
		{
			return GetServerVersionPart(1);
		}

		public int GetMinorServerVersion()
		{
			return GetServerVersionPart(2);
		}

		public override string GetServerVersion()
		{
			return FServerVersion;
		}

		public override string GetServerVersionFull()
		{
			return FServerVersion;
		}

		public override string GetClientVersion()
		{
			// Empty until Connect or CreateDatabase has loaded a library; the version is formatted
			// with the invariant culture, so its separator is always '.'.
			return FGDS != null ? ((decimal)FGDS.Version).ToString(System.Globalization.CultureInfo.InvariantCulture) : "";
		}

		/// <summary>
		/// A name's index is its charset id, so only these seven names are recognized, e.g. "UTF8"
		/// is 4 and "UNICODE_FSS" is 3.
		/// </summary>
		private static readonly string[] CharsetNames = { "NONE", "OCTETS", "ASCII", "UNICODE_FSS", "UTF8", "SJIS_0208", "EUCJ_0208" };

		protected internal static int CharsetIdByName(string Name)
		{
			// Matching ignores case; null and unknown names both give 0.
			int Id = Array.IndexOf(CharsetNames, (Name ?? "").ToUpperInvariant());
			return Id < 0 ? 0 : Id;
		}

		/// <summary>Bytes per character of a charset: UTF8 4, UNICODE_FSS 3, the Japanese ones 2, the others 1.</summary>
		protected internal static int CharsetLength(int CharsetId)
		{
			switch (CharsetId)
			{
				case 3: return 3;
				case 4: return 4;
				case 5: case 6: return 2;
				default: return 1;
			}
		}

		/// <summary>Bytes per character of a column of charset CharsetId; the connection's dynamic charset (127) takes the connection's, NONE (0, whose bytes pass as they are) one.</summary>
		public int GetCharLength(int CharsetId, string Name)
		{
			if (CharsetId == 127)
				return FCharLength;
			return CharsetLength(CharsetId);
		}

		protected internal void Check(int Status)
		{
			// Only positive statuses raise; zero is success. The error is read from this
			// connection's own status vector.
			if (Status > 0)
				IBCError(ref FStatusVector, true, FComponent);
		}

		/// <summary>
		/// Raises the error a status vector holds: its messages (fb_interpret), the GDS code
		/// (ErrorNumber) and the SQLCODE (ErrorCode). OnError may take the error (UseCallback).
		/// </summary>
		public void IBCError(ref IntPtr StatusVector, bool UseCallback, object Component)
		{
			StringBuilder Msg = new StringBuilder();
			// The second pointer-sized word of the status vector holds the first error code,
			// narrowed here to int.
			int ErrorNumber = (int)Marshal.ReadIntPtr(StatusVector, IntPtr.Size);
			// Both are optional entry points of the loaded library; when either is null, SQLCODE
			// stays 0 or the message stays empty.
			int SQLCode = FGDS.isc_sqlcode != null ? FGDS.isc_sqlcode(StatusVector) : 0;
			IntPtr Buffer = Marshal.AllocHGlobal(1024);
			try
			{
				// fb_interpret advances this copy of the pointer through the vector and returns a
				// positive length for each message it writes, so the loop joins one line per
				// message.
				IntPtr Vector = StatusVector;
				if (FGDS.fb_interpret != null)
					while (FGDS.fb_interpret(Buffer, 1024, ref Vector) > 0)
					{
						if (Msg.Length > 0)
							Msg.Append("\n");
						Msg.Append(Marshal.PtrToStringAnsi(Buffer));
					}
			}
			finally
			{
				Marshal.FreeHGlobal(Buffer);
			}
			// The SQL error text is just the code in words, e.g. "SQLCODE -1".
			EIBCError E = new EIBCError(SQLCode, ErrorNumber, Msg.ToString(), "SQLCODE " + SQLCode.ToString());
			E.Component = Component as System.ComponentModel.Component;
			// Fail starts true; only the OnError handler reached through DoError can clear it and
			// so suppress the throw. With UseCallback false the error always throws.
			bool Fail = true;
			InProcessError = true;
			try
			{
				if (UseCallback)
					DoError(E, ref Fail);
			}
			finally
			{
				InProcessError = false;
			}
			if (Fail)
				throw E;
		}

		/// <summary>
		/// Handles this connection's own property ids and passes any other id to the base class;
		/// true means the id was handled. Port text that fails to parse leaves FPort at 0.
		/// </summary>
		public override bool SetProp(int Prop, object Value)
		{
			switch (Prop)
			{
				case 38: FDatabase = Convert.ToString(Value); break;
				case 39: int.TryParse(Convert.ToString(Value), out FPort); break;
				case IBCClassesUni.prCharset: FCharset = Convert.ToString(Value); break;
				case IBCClassesUni.prUseUnicode: FUseUnicode = Convert.ToBoolean(Value); break;
				case IBCClassesUni.prRole: FRole = Convert.ToString(Value); break;
				case IBCClassesUni.prSQLDialect: FSQLDialect = Convert.ToInt32(Value); break;
				case IBCClassesUni.prEnableMemos: FEnableMemos = Convert.ToBoolean(Value); break;
				case IBCClassesUni.prSimpleNumericMap: FSimpleNumericMap = Convert.ToBoolean(Value); break;
				case IBCClassesUni.prClientLibrary: FClientLibrary = Convert.ToString(Value); break;
				case IBCClassesUni.prProtocol: FProtocol = (_TIBCProtocol)Convert.ToInt32(Value); break;
				default: return base.SetProp(Prop, Value);
			}
			return true;
		}

		/// <summary>
		/// DBSQLDialect and CharLength can only be read here, because Connect derives them from the
		/// server and the charset.
		/// </summary>
		public override bool GetProp(int Prop, out object Value)
		{
			switch (Prop)
			{
				case IBCClassesUni.prCharset: Value = FCharset; break;
				case IBCClassesUni.prUseUnicode: Value = FUseUnicode; break;
				case IBCClassesUni.prRole: Value = FRole; break;
				case IBCClassesUni.prDBSQLDialect: Value = FDBSQLDialect; break;
				case IBCClassesUni.prSQLDialect: Value = FSQLDialect; break;
				case IBCClassesUni.prCharLength: Value = FCharLength; break;
				case IBCClassesUni.prEnableMemos: Value = FEnableMemos; break;
				case IBCClassesUni.prSimpleNumericMap: Value = FSimpleNumericMap; break;
				case IBCClassesUni.prClientLibrary: Value = FClientLibrary; break;
				default: return base.GetProp(Prop, out Value);
			}
			return true;
		}
	}

	/// <summary>A transaction over the connections it holds: isc_start_multiple with a TPB from the isolation level.</summary>
	public partial class TGDSTransaction
	{
		/// <summary>
		/// Unmanaged cell for the transaction handle; zero means no transaction, which
		/// GetInTransaction checks together with FActive.
		/// </summary>
		protected internal IntPtr FTransactionHandle;
		/// <summary>
		/// Errors land in this transaction's own vector but are raised through the first
		/// connection's IBCError.
		/// </summary>
		protected internal IntPtr FStatusVector;

		public TGDSTransaction()
		{
			FTransactionHandle = Marshal.AllocHGlobal(IntPtr.Size);
			Marshal.WriteIntPtr(FTransactionHandle, IntPtr.Zero);
			FStatusVector = Marshal.AllocHGlobal(20 * IntPtr.Size);
		}

		protected internal TGDSConnection FirstConnection
		{
			// Index 0 supplies the library and the dialect for every call, so at least one
			// connection must be added before starting.
			get { return (TGDSConnection)GetConnection(0); }
		}

		/// <summary>The transaction parameter buffer of the isolation level and ReadOnly, with a lock timeout of one second.</summary>
		protected internal byte[] GetTPB()
		{
			List<byte> TPB = new List<byte>();
			// Each item is one byte; a read-only snapshot gives version3, read, concurrency, then
			// the wait and lock timeout items.
			TPB.Add(IBCCallUni.isc_tpb_version3);
			TPB.Add(FReadOnly ? IBCCallUni.isc_tpb_read : IBCCallUni.isc_tpb_write);
			switch (FIsolationLevel)
			{
				case TCRIsolationLevel.ilSnapshot:
				case TCRIsolationLevel.ilRepeatableRead:
					TPB.Add(IBCCallUni.isc_tpb_concurrency);
					break;
				case TCRIsolationLevel.ilIsolated:
					TPB.Add(IBCCallUni.isc_tpb_consistency);
					break;
				default:
					TPB.Add(IBCCallUni.isc_tpb_read_committed);
					TPB.Add(IBCCallUni.isc_tpb_rec_version);
					break;
			}
			// waits a second at most for a lock: another connection then lets go of a table it read
			// (its cached metadata), which a DROP TABLE needs
			TPB.AddRange(new byte[] { IBCCallUni.isc_tpb_wait, IBCCallUni.isc_tpb_lock_timeout, 4, 1, 0, 0, 0 });
			return TPB.ToArray();
		}

		protected internal void Check(int Status)
		{
			if (Status > 0)
				FirstConnection.IBCError(ref FStatusVector, true, FComponent);
		}

		public override void StartTransaction()
		{
			// One still running (a query's) ends, its work kept, before the new one.
			if (GetInTransaction())
				Commit();
			// Every connection in the transaction gets the same TPB.
			byte[] TPB = GetTPB();
			int Count = ConnectionsCount;
			// TEB: the database handle's address, the TPB's length and address, each pointer-aligned
			int TEBSize = 3 * IntPtr.Size;
			// One block of Count entries; entry i starts at i * TEBSize, i.e. 24 bytes per entry
			// in a 64-bit process.
			IntPtr TEB = Marshal.AllocHGlobal(TEBSize * Count);
			IntPtr TPBPtr = Marshal.AllocHGlobal(TPB.Length);
			try
			{
				Marshal.Copy(TPB, 0, TPBPtr, TPB.Length);
				for (int i = 0; i < Count; i++)
				{
					IntPtr Entry = new IntPtr(TEB.ToInt64() + i * TEBSize);
					// The address of the connection's handle cell is stored, not the handle
					// itself, since the start call takes a pointer to each database handle.
					Marshal.WriteIntPtr(Entry, 0, ((TGDSConnection)GetConnection(i)).FDatabaseHandle);
					Marshal.WriteIntPtr(Entry, IntPtr.Size, new IntPtr(TPB.Length));
					Marshal.WriteIntPtr(Entry, 2 * IntPtr.Size, TPBPtr);
				}
				// The start call needs a zero handle to write the new transaction into.
				Marshal.WriteIntPtr(FTransactionHandle, IntPtr.Zero);
				TGDS GDS = FirstConnection.FGDS;
				// Busy and Release bracket each client call made through the library object, and
				// Release runs even when Check throws.
				GDS.Busy();
				try
				{
					Check(GDS.isc_start_multiple(FStatusVector, FTransactionHandle, (short)Count, TEB));
				}
				finally
				{
					GDS.Release();
				}
				// Set only after a successful start; the TEB and TPB buffers are freed either way.
				FActive = true;
			}
			finally
			{
				Marshal.FreeHGlobal(TEB);
				Marshal.FreeHGlobal(TPBPtr);
			}
		}

		/// <summary>
		/// Shared by the four end calls: Call picks the library function, and Ends tells whether
		/// the transaction is over (commit, rollback) or stays open with its handle (the retaining
		/// forms).
		/// </summary>
		private void Finish(Func<TGDS, Func<IntPtr, IntPtr, int>> Call, bool Ends)
		{
			TGDS GDS = FirstConnection.FGDS;
			GDS.Busy();
			try
			{
				Check(Call(GDS)(FStatusVector, FTransactionHandle));
			}
			finally
			{
				GDS.Release();
			}
			// State is cleared only after Check succeeds; a failed commit leaves the handle and
			// FActive as they were, so Rollback can still be called.
			if (Ends)
			{
				FActive = false;
				Marshal.WriteIntPtr(FTransactionHandle, IntPtr.Zero);
			}
		}

		public override void Commit()
		{
			Finish(G => new Func<IntPtr, IntPtr, int>(G.isc_commit_transaction), true);
		}

		public override void Rollback()
		{
			Finish(G => new Func<IntPtr, IntPtr, int>(G.isc_rollback_transaction), true);
		}

		public override void CommitRetaining()
		{
			Finish(G => new Func<IntPtr, IntPtr, int>(G.isc_commit_retaining), false);
		}

		public override void RollbackRetaining()
		{
			Finish(G => new Func<IntPtr, IntPtr, int>(G.isc_rollback_retaining), false);
		}

		/// <summary>Runs a savepoint's statement in the transaction.</summary>
		private void Exec(string SQL)
		{
			// Runs in this transaction's handle on the first connection only, with that
			// connection's dialect.
			TGDSConnection Connection = FirstConnection;
			IntPtr Text = Marshal.StringToHGlobalAnsi(SQL);
			Connection.FGDS.Busy();
			try
			{
				Check(Connection.FGDS.isc_dsql_execute_immediate(FStatusVector, Connection.FDatabaseHandle, FTransactionHandle, (ushort)SQL.Length, Text, (ushort)Connection.FSQLDialect, IntPtr.Zero));
			}
			finally
			{
				Connection.FGDS.Release();
				// The text is freed after Release, whether the statement succeeded or threw.
				Marshal.FreeHGlobal(Text);
			}
		}

		public override void Savepoint(string Name)
		{
			Exec("SAVEPOINT " + Name);
		}

		public override void ReleaseSavepoint(string Name)
		{
			Exec("RELEASE SAVEPOINT " + Name);
		}

		public override void RollbackToSavepoint(string Name)
		{
			Exec("ROLLBACK TO SAVEPOINT " + Name);
		}

		public override bool GetInTransaction()
		{
			// Both conditions are needed: a retaining call keeps FActive and the handle, while
			// Commit and Rollback clear both.
			return FActive && Marshal.ReadIntPtr(FTransactionHandle) != IntPtr.Zero;
		}

		public override void Dispose()
		{
			if (!Disposed_)
			{
				Marshal.FreeHGlobal(FTransactionHandle);
				Marshal.FreeHGlobal(FStatusVector);
				base.Dispose();
			}
		}
	}

	public partial class TGDSDatabaseInfo
	{
		public virtual void Dispose()
		{
		}
	}

	/// <summary>An error of the client library: ErrorCode the SQLCODE, ErrorNumber the GDS code.</summary>
	public partial class EIBCError
	{
		protected internal int FErrorNumber;
		protected internal string FSQLErrorMsg = "";

		/// <summary>
		/// IBCError passes the SQLCODE as ErrorCode to the base error; a null SQL message becomes
		/// empty.
		/// </summary>
		public EIBCError(int ErrorCode, int ErrorNumber, string ErrorMsg, string SQLErrorMsg) : base(ErrorCode, ErrorMsg)
		{
			FErrorNumber = ErrorNumber;
			FSQLErrorMsg = SQLErrorMsg ?? "";
		}

		public int ErrorNumber
		{
			get { return FErrorNumber; }
		}

		public string SQLErrorMsg
		{
			get { return FSQLErrorMsg; }
		}

		public override bool IsFatalError()
		{
			// The GDS code is compared as unsigned so it matches the unsigned constants bit for
			// bit.
			uint N = unchecked((uint)FErrorNumber);
			return N == IBCErrorUni.isc_network_error || N == IBCErrorUni.isc_lost_db_connection || N == IBCErrorUni.isc_conn_lost;
		}

		/// <summary>
		/// True only for the two duplicate and unique-key codes.
		/// </summary>
		public override bool IsKeyViolation()
		{
			uint N = unchecked((uint)FErrorNumber);
			return N == IBCErrorUni.isc_no_dup || N == IBCErrorUni.isc_unique_key_violation;
		}

		public virtual void Dispose()
		{
		}
	}

	/// <summary>An event the alerter's window receives: its name and how many times it was posted.</summary>
	internal partial class ClassFactoryHolder
	{
		public string Name = "";
		public int Count;

		public void Free()
		{
		}
	}

	/// <summary>
	/// Waits for the database's events (POST_EVENT) and hands them to OnEvent: Start queues the
	/// names on the connection, IBC_MAX_EVENTS of them per TGDSAlerterThread; the client library
	/// calls back IBCClassesUni.EventCallback, which wakes the thread, and the counts reach OnEvent
	/// through the utility window's message 1025 (delivered when the host's thread takes its
	/// messages).
	/// </summary>
	[TUnitName("Devart.IbDac.IBCClassesUni")]
	public partial class TGDSAlerter : TCRAlerter
	{
		[CLSCompliant(false), ComVisible(false)]
		public partial class AlerterClassInfo : TCRAlerter.AlerterClass
		{
			public static new AlerterClassInfo Instance;

			public AlerterClassInfo()
			{
				FInstanceTypeHandle = typeof(TGDSAlerter).TypeHandle;
				FClassParent = TCRAlerter.AlerterClass.Instance;
			}

			static AlerterClassInfo()
			{
				Instance = new AlerterClassInfo();
			}

			public override object CreateInstance()
			{
				return new TGDSAlerter();
			}
		}

		/// <summary>
		/// Must be set before Start: each thread reads the library and database handle from it.
		/// </summary>
		public TGDSConnection Connection;
		public TStrings EventNames = new TStringList();
		public TGDSAlerterEventCallback OnEvent;
		/// <summary>
		/// One thread per group of at most IBC_MAX_EVENTS names; a non-empty list is what Active
		/// reports.
		/// </summary>
		protected internal List<TGDSAlerterThread> FThreads = new List<TGDSAlerterThread>();
		/// <summary>
		/// Handle sent with each window message so its receiver can find this alerter; held only
		/// between Start and Stop.
		/// </summary>
		protected internal IntPtr FGCHandle;

		public bool Active
		{
			get { return FThreads.Count > 0; }
		}

		public void Start()
		{
			// Start on a running alerter does nothing; with no event names no thread is created
			// and Active stays false.
			if (Active)
				return;
			IBCClassesUni.AllocIBDACWnd();
			FGCHandle = Devart.Dac.Units.MemUtils.AllocGCHandle(this);
			// Makes the ceiling of names / IBC_MAX_EVENTS groups; with a group size of 15, 31
			// names give groups 0, 1 and 2 of 15, 15 and 1.
			for (int Group = 0; Group * IBCClassesUni.IBC_MAX_EVENTS < EventNames.Count; Group++)
				FThreads.Add((TGDSAlerterThread)TGDSAlerterThread.AlerterThreadClassInfo.Instance.CreateInstance(this, Group));
			// the events posted once Start returns are the ones delivered: each thread has had the
			// client's first answer (the counts so far)
			foreach (TGDSAlerterThread Thread in FThreads)
				Thread.FRegistered.WaitOne(5000);
		}

		public void Stop()
		{
			// Each Stop waits for its thread to finish before the next one is stopped.
			foreach (TGDSAlerterThread Thread in FThreads)
				Thread.Stop();
			FThreads.Clear();
			// Freed once and then zeroed, so a repeated Stop skips it.
			if (FGCHandle != IntPtr.Zero)
				Devart.Dac.Units.MemUtils.FreeGCHandle(FGCHandle);
			FGCHandle = IntPtr.Zero;
		}

		public void DoOnEvent(string EventName, int EventCount)
		{
			// Without a handler the event is dropped.
			if (OnEvent != null)
				OnEvent(EventName, EventCount);
		}
	}

	/// <summary>
	/// Queues one group of the alerter's event names (isc_que_events) and waits for the client
	/// library's callback; the first answer gives the counts so far, each later one the events
	/// posted since, which it hands to the alerter's window.
	/// </summary>
	public partial class TGDSAlerterThread
	{
		protected internal TGDSAlerter FAlerter;
		/// <summary>
		/// This thread's slice of EventNames, fixed at construction; later changes to EventNames
		/// don't reach it.
		/// </summary>
		protected internal string[] FNames;
		/// <summary>
		/// Auto-reset event that wakes the loop; Stop sets it after cancelling the queued events.
		/// </summary>
		protected internal TEvent FSignal = new TEvent(IntPtr.Zero, false, false, "", false);
		/// <summary>
		/// Set once the first answer is handled; Start waits on it, up to five seconds per thread.
		/// </summary>
		protected internal global::System.Threading.ManualResetEvent FRegistered = new global::System.Threading.ManualResetEvent(false);
		protected internal IntPtr FEventBuffer;
		protected internal IntPtr FResultBuffer;
		/// <summary>
		/// The length isc_event_block returned, shared by the event and result buffers.
		/// </summary>
		protected internal short FBufferLength;
		/// <summary>
		/// Id the client writes when events are queued; isc_cancel_events uses it to cancel them.
		/// </summary>
		protected internal IntPtr FEventId = Marshal.AllocHGlobal(4);
		protected internal IntPtr FStatusVector = Marshal.AllocHGlobal(20 * IntPtr.Size);

		public TGDSAlerterThread(TGDSAlerter Alerter, int EventGroup) : base(false)
		{
			FAlerter = Alerter;
			int First = EventGroup * IBCClassesUni.IBC_MAX_EVENTS;
			// The last group may be short: with 31 names and groups of 15, group 2 gets 31 - 30 =
			// 1 name.
			FNames = new string[global::System.Math.Min(IBCClassesUni.IBC_MAX_EVENTS, Alerter.EventNames.Count - First)];
			for (int i = 0; i < FNames.Length; i++)
				FNames[i] = Alerter.EventNames[First + i];
			TGDS GDS = Alerter.Connection.GDS;
			// Always IBC_MAX_EVENTS slots; unused ones stay zero and are passed as such beyond the
			// name count in the fixed 15-argument call.
			IntPtr[] Names = new IntPtr[IBCClassesUni.IBC_MAX_EVENTS];
			for (int i = 0; i < FNames.Length; i++)
				Names[i] = Marshal.StringToHGlobalAnsi(FNames[i]);
			try
			{
				// Allocates the event and result buffers in the client's memory, freed with
				// isc_free when Execute ends, and returns their length.
				FBufferLength = (short)GDS.isc_event_block(ref FEventBuffer, ref FResultBuffer, (ushort)FNames.Length, Names[0], Names[1], Names[2], Names[3], Names[4],
					Names[5], Names[6], Names[7], Names[8], Names[9], Names[10], Names[11], Names[12], Names[13], Names[14]);
			}
			finally
			{
				// The name strings are only needed during the call, so each allocated one is freed
				// right after.
				foreach (IntPtr Name in Names)
					if (Name != IntPtr.Zero)
						Marshal.FreeHGlobal(Name);
			}
			Marshal.WriteInt32(FEventId, 0);
			// base(false) does not create the thread suspended; it runs once AfterConstruction
			// completes, after the buffers are ready.
			AfterConstruction();
		}

		/// <summary>Copies the counts the client library hands to the callback.</summary>
		public void UpdateResultBuffer(short Length, IntPtr Updated)
		{
			// Copies at most FBufferLength bytes into the result buffer; a null update is ignored.
			if (Updated != IntPtr.Zero)
				Devart.Dac.Units.MemUtils.CopyBuffer(Updated, FResultBuffer, global::System.Math.Min(Length, FBufferLength));
		}

		private void QueEvents(TGDS GDS, IntPtr Self)
		{
			// the client calls the managed callback (kept alive by IBCClassesUni) directly
			IntPtr Callback = Marshal.GetFunctionPointerForDelegate((Delegate)IBCClassesUni.HISCCallback.Target);
			// Self, this thread's GC handle, is handed back to the callback so it can find the
			// thread. A failure sets AlerterFatalError and raises without the OnError callback.
			if (GDS.isc_que_events(FStatusVector, FAlerter.Connection.FDatabaseHandle, FEventId, FBufferLength, FEventBuffer, Callback, Self) != 0)
			{
				GDS.AlerterFatalError = true;
				FAlerter.Connection.IBCError(ref FStatusVector, false, FAlerter);
			}
		}

		protected internal override void Execute()
		{
			TGDS GDS = FAlerter.Connection.GDS;
			// Held for the whole loop and freed in finally, after the last queue call.
			IntPtr Self = Devart.Dac.Units.MemUtils.AllocGCHandle(this);
			int[] Counts = new int[20];
			IntPtr CountsPtr = Marshal.AllocHGlobal(20 * 4);
			// The first answer carries counts from before registration, so it is not reported; it
			// only releases Start.
			bool First = true;
			try
			{
				while (!Terminated)
				{
					// Events are queued again on every pass, since each queue call yields only one
					// callback.
					QueEvents(GDS, Self);
					// Waits without a timeout; only the callback or Stop wakes it.
					FSignal.WaitFor(uint.MaxValue);
					if (Terminated)
						break;
					// Writes 20 counts (each the difference between the result and event buffers
					// for its name) and brings the event buffer up to date for the next pass.
					GDS.isc_event_counts(CountsPtr, FBufferLength, FEventBuffer, FResultBuffer);
					Marshal.Copy(CountsPtr, Counts, 0, 20);
					for (int i = 0; i < FNames.Length && !First; i++)
						if (Counts[i] > 0)
						{
							ClassFactoryHolder Pack = new ClassFactoryHolder();
							Pack.Name = FNames[i];
							Pack.Count = Counts[i];
							// Each positive count becomes a holder passed by GC handle as the
							// second message parameter, with the alerter's handle as the first.
							Windows.PostMessage(IBCClassesUni.hIBDACWindow, 1025, (int)FAlerter.FGCHandle, (int)Devart.Dac.Units.MemUtils.AllocGCHandle(Pack));
						}
					if (First)
						FRegistered.Set();
					First = false;
				}
			}
			finally
			{
				Marshal.FreeHGlobal(CountsPtr);
				GDS.isc_free(FEventBuffer);
				GDS.isc_free(FResultBuffer);
				Devart.Dac.Units.MemUtils.FreeGCHandle(Self);
				Marshal.FreeHGlobal(FEventId);
				Marshal.FreeHGlobal(FStatusVector);
			}
		}

		/// <summary>Cancels the queued events and lets the thread end.</summary>
		public void Stop()
		{
			// Terminate comes first so the woken loop exits; the queued events are then cancelled
			// and the signal set, and WaitFor blocks until Execute has run its cleanup.
			Terminate();
			FAlerter.Connection.GDS.isc_cancel_events(FStatusVector, FAlerter.Connection.FDatabaseHandle, FEventId);
			FSignal.SetEvent();
			WaitFor();
		}
	}
}
