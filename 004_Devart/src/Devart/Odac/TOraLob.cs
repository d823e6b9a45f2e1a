/*
 * Wraps an Oracle OCI LOB locator and layers lazy server access over the piece-based in-memory
 * blob it inherits. The locator handle lives in one unmanaged pointer cell allocated by the
 * constructor, so hLobLocator and OCILobLocatorPtr both go through that cell. Turning caching off
 * drops the pieces and sets FNeedReadLob; later size, value or truncate calls then pull the
 * content back with ReadLob, chunk by chunk. WriteLob trims the server LOB and writes every piece
 * back in order, while an uncached Read goes straight to the server. A service context and an
 * allocated, initialized locator must exist before server calls, and the Check helpers raise
 * errors otherwise.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Borland.Delphi;

using Devart.Dac;
using Devart.Dac.Units;

using Devart.Odac.Units;

namespace Devart.Odac {
	/// <summary>
	/// TOraLob implements the interaction with OCI descriptors of CLOB and BLOB
	/// Delphi-style.
	/// </summary>
	public partial class TOraLob : TCompressedBlob {
		/// <summary>
		/// True while the pieces are known to be stale and the server LOB must be read before use.
		/// SetCached sets it; ReadLob, Clear, Truncate(0) and a zero or uninitialized LengthLob
		/// clear it.
		/// </summary>
		protected internal bool FNeedReadLob;

		public TOraLob(nint ASvcCtx) 
			: base(false) {
			unsafe {
				// One pointer-sized unmanaged cell holds the locator handle; writing zero makes
				// hLobLocator read as "not allocated" until AllocLob or a setter fills it. Dispose
				// frees the cell.
				phLobLocator = Marshal.AllocHGlobal(sizeof(nint));
				Marshal.WriteIntPtr(phLobLocator, IntPtr.Zero);
			}
			// Goes through SetOCISvcCtx, so a nonzero context also fetches hOCIEnv and the
			// Unicode-environment flag; zero leaves both unset.
			OCISvcCtx = ASvcCtx;
			FCached = true;
			FCharsetId = 0;
			FCharsetForm = 0;
		}

		public override void Dispose() {
			if (!Disposed_) {
				// Must run before the cell is freed, because FreeLob reads the locator through
				// phLobLocator.
				FreeLob();
				Marshal.FreeHGlobal(phLobLocator);
				base.Dispose();
				Disposed_ = true;
			}
		}

		internal nint GetOCILobLocator() {
			if (hLobLocator == IntPtr.Zero) {
				AllocLob();
			}
			return hLobLocator;
		}

		internal nint GethOCILobLocator() {
			return Marshal.ReadIntPtr(phLobLocator);
		}
		internal void SethOCILobLocator(nint Value) {
			Marshal.WriteIntPtr(phLobLocator, Value);
		}

		/// <summary>
		/// Takes over a locator supplied from outside. The current one is released first if this
		/// object owns it, and a nonzero value is marked as not owned, so FreeBlob will forget it
		/// rather than free it.
		/// </summary>
		internal void SetOCILobLocator(nint Value) {
			FreeLob();
			hLobLocator = Value;
			if (hLobLocator != IntPtr.Zero) {
				FNativeHandle = false;
			}
		}

		internal nint GetOCILobLocatorPtr() {
			if (hLobLocator == IntPtr.Zero) {
				AllocLob();
			}
			return phLobLocator;
		}

		/// <summary>
		/// Switching caching off discards the pieces only when some exist and flags a later reread;
		/// switching it on reads nothing from the server.
		/// </summary>
		internal void SetCached([In] bool Value) {
			if (FCached != Value) {
				if (!Value &&
					(nint)FirstPiece() != IntPtr.Zero) {
					FData.Clear();
					FNeedReadLob = true;
				}
				FCached = Value;
			}
		}

		/// <summary>
		/// Reads OCI_ATTR_ENV from the service context into hOCIEnv through a temporary pointer,
		/// which the finally block copies back even when Check raises. FConnection is cleared here,
		/// so SetConnection assigns it only after this call.
		/// </summary>
		internal void SetOCISvcCtx([In] nint Value) {
			FConnection = null;
			FSvcCtx = Value;
			FUnicodeEnv = false;
			if (FSvcCtx != IntPtr.Zero) {
				nint p = MemUtils.OrdinalToPtr(out hOCIEnv);
				try {
					Check(OraCall.OCIAttrGet1.Invoke(FSvcCtx, OCIConst.OCI_HTYPE_SVCCTX, p, IntPtr.Zero, OCIConst.OCI_ATTR_ENV, OraCall.hOCIError));
				}
				finally {
					MemUtils.PtrToOrdinal(p, out hOCIEnv);
				}
				FUnicodeEnv = OraCall.IsUnicodeEnv(hOCIEnv, OraCall.hOCIError);
			}
		}

		/// <summary>
		/// A null value clears the connection but keeps the current service context and
		/// environment.
		/// </summary>
		internal void SetConnection([In] TOCIConnection Value) {
			if (Value != null) {
				SetOCISvcCtx(Value.hSvcCtx);
			}
			FConnection = Value;
		}

		// Handlers
		internal TOCIConnection FConnection;
		internal nint FSvcCtx;
		internal nint phLobLocator;
		internal nint hOCIEnv;
		internal bool FUnicodeEnv;
		// Blob properties
		internal bool FNativeHandle;
		internal bool FCached;
		internal int FCharsetId;
		internal int FCharsetForm;
		internal TLobType FLobType;
		internal byte FCharLength;

		internal nint hLobLocator {
			get {
				return GethOCILobLocator();
			}
			set {
				SethOCILobLocator(value);
			}
		}

		/// <summary>
		/// The clone copies type, charset and Unicode settings but neither the locator nor the
		/// data; it starts with a zero locator. Assigning Connection resets its service context to
		/// the connection's.
		/// </summary>
		protected internal virtual TBlob CreateClone() {
			TBlob Result = new TOraLob(FSvcCtx);
			if (Connection != null) {
				(Result as TOraLob).Connection = Connection;
			}
			(Result as TOraLob).LobType = LobType;
			(Result as TOraLob).FCharLength = FCharLength;
			(Result as TOraLob).FCharsetId = FCharsetId;
			(Result as TOraLob).FCharsetForm = FCharsetForm;
			(Result as TOraLob).FUnicodeEnv = FUnicodeEnv;
			(Result as TOraLob).IsUnicode = IsUnicode;
			return Result;
		}

		/// <summary>
		/// Any status other than OCI_SUCCESS is reported, including OCI_NEED_DATA, which is why the
		/// read paths filter that status out before calling this.
		/// </summary>
		protected internal void Check(int Status) {
			if (Status != OCIConst.OCI_SUCCESS) {
				OraCall.OraError(Status, FUnicodeEnv, OraCall.hOCIError);
			}
		}

		protected internal virtual void CheckValue() {
			if (FNeedReadLob) {
				ReadLob();
			}
		}

		/// <summary>
		/// Multi-byte non-Unicode text is loaded in full, because its byte size can't be derived
		/// from the character count. Otherwise the size is computed without loading; for example, a
		/// stale Unicode CLOB of 10 characters gives 10 * 2 = 20 bytes.
		/// </summary>
		protected internal override uint GetSize() {
			if (FNeedReadLob && (FCharLength > 1) && !FIsUnicode) {
				ReadLob();
			}
			if (FNeedReadLob) {
				return LengthLob() * CharSize();
			}
			return base.GetSize();
		}

		protected internal void CheckAlloc() {
			if (hLobLocator == IntPtr.Zero) {
				OraError.RaiseError(Borland.Delphi.Units.System.LoadResString(typeof(OraConsts), "Devart.Odac.OraConsts:SLobNotAllocatted"));
			}
		}

		protected internal void CheckSession() {
			if (FSvcCtx == IntPtr.Zero) {
				OraError.RaiseError(Borland.Delphi.Units.System.LoadResString(typeof(OraConsts), "Devart.Odac.OraConsts:SSvcCtxNotDefined"));
			}
		}

		protected internal void CheckInit() {
			if (!IsInit()) {
				OraError.RaiseError(Borland.Delphi.Units.System.LoadResString(typeof(OraConsts), "Devart.Odac.OraConsts:SLobNotInited"));
			}
		}

		/// <summary>
		/// The charset form is queried once; zero means unknown and FreeBlob resets it to zero. An
		/// NCHAR form switches the type to NClob.
		/// </summary>
		protected internal void CheckCharSetForm() {
			byte CSForm = 0;
			if (FCharsetForm == 0) {
				Check(OraCall.OCILobCharSetForm.Invoke(hOCIEnv, OraCall.hOCIError, hLobLocator, ref CSForm));
				FCharsetForm = CSForm;
				if (CSForm == OCIConst.SQLCS_NCHAR) {
					FLobType = TLobType.ltNClob;
				}
			}
		}

		protected internal virtual byte CharSize() {
			byte Result = 1;
			if (FIsUnicode) {
				Result = 2;
			}
			return Result;
		}

		/// <summary>
		/// Polls the LOB from offset 1 with amount 0, meaning read to the end, one piece per call.
		/// OCI_NEED_DATA means more data remains. A caller may lend SharedPiece: if the first chunk
		/// fills less than half of it, the data is copied into a smaller piece and the buffer stays
		/// with the caller. Otherwise the buffer joins the blob, and SharedPiece is zeroed to show
		/// it was consumed.
		/// </summary>
		protected internal unsafe void ReadLob(ref PPieceHeader SharedPiece) {
			int ReadStatus;
			ushort CSId;
			byte SQLCSFrom = 1;

			CheckAlloc();
			CheckSession();

			FData.Clear();
			if (IsInit()) {
				int StartAmt = 0;

				CheckCharSetForm();
				PPieceHeader p = default(PPieceHeader), p2 = default(PPieceHeader);
				if ((nint)SharedPiece == IntPtr.Zero) {
					AllocPiece(Borland.Delphi.Units.System.ClassOf(this) as LobOwner, ref p, PieceSize);
				}
				else {
					p = SharedPiece;
				}

				while (true) {
					uint AmtRead;
					try {
						AmtRead = (uint)StartAmt;
						if (FIsUnicode) {
							CSId = OCIConst.OCI_UTF16ID;
						}
						else {
							CSId = (ushort)FCharsetId;
						}
						if (OraCall.OCIVersion >= 10000) {
							long aAmt = AmtRead;
							long aCharAmt = AmtRead;
							ReadStatus = OraCall.OCILobRead2.Invoke(FSvcCtx, OraCall.hOCIError, hLobLocator,
								ref aAmt, ref aCharAmt, 1, CRFunctions.PtrOffset((nint)p, sizeof(TPieceHeader)), (uint)PieceSize,
								SQLCSFrom, IntPtr.Zero, IntPtr.Zero, CSId, (byte)FCharsetForm);
							// OCILobRead2 takes a piece flag, first piece on the first call and
							// next piece afterwards, so later polls continue the same read.
							SQLCSFrom = 2;
							p.Used = (int)aAmt;
							AmtRead = (uint)aAmt;
						}
						else {
							ReadStatus = OraCall.OCILobRead.Invoke(FSvcCtx, OraCall.hOCIError, hLobLocator,
								ref AmtRead, 1, CRFunctions.PtrOffset((nint)p, sizeof(TPieceHeader)), (uint)PieceSize,
								IntPtr.Zero, IntPtr.Zero, CSId, (byte)FCharsetForm);
							if (FLobType == TLobType.ltBlob) {
								p.Used = (int)AmtRead;
							}
							else {
								// The older call reports character counts for character LOBs, so
								// the count is scaled to bytes; 100 UTF-16 characters become 200
								// bytes.
								p.Used = (int)(AmtRead * CharSize());
							}
						}
						if (ReadStatus != OCIConst.OCI_NEED_DATA) {
							Check(ReadStatus);
						}
					}
					catch (Exception) {
						if (p != SharedPiece) {
							FreePiece(p);
						}
						throw;
					}

					// A zero amount means nothing was read, for example from an empty LOB. This
					// early return does not set FCached.
					if (AmtRead == 0) {
						if (p != SharedPiece) {
							FreePiece(p);
						}
						FNeedReadLob = false;
						return;
					}

					if (p == SharedPiece) {
						if (p.Used < p.Size / 2) {
							AllocPiece(Borland.Delphi.Units.System.ClassOf(this) as LobOwner, ref p2, p.Used);
							MemUtils.CopyBuffer(CRFunctions.PtrOffset((nint)p, sizeof(TPieceHeader)), CRFunctions.PtrOffset((nint)p2, sizeof(TPieceHeader)), p.Used);
							p2.Used = p.Used;
							p = p2;
						}
						else {
							SharedPiece = (PPieceHeader)IntPtr.Zero;
						}
					}
					else {
						// Own pieces that are less than half full are compacted before they are
						// appended.
						if (p.Used < p.Size / 2) {
							CompressPiece(ref p);
						}
					}
					AppendPiece(p);
					// OCI_SUCCESS marks the last chunk; otherwise a fresh full-size piece is
					// allocated for the next poll.
					if (ReadStatus == OCIConst.OCI_SUCCESS) {
						break;
					}
					AllocPiece(Borland.Delphi.Units.System.ClassOf(this) as LobOwner, ref p, PieceSize);
				}
			}

			FNeedReadLob = false;
			FCached = true;
		}

		/// <summary>
		/// Makes sure OCI is initialized, then allocates a LOB descriptor in hOCIEnv and marks it
		/// as owned, so FreeBlob will free it.
		/// </summary>
		public virtual void AllocLob() {
			IntPtr Lob = IntPtr.Zero;

			if (hLobLocator == IntPtr.Zero) {
				if (!OraCall.OCIInited) {
					OraClasses.OCIInit();
				}
				Lob = hLobLocator;
				// Allocate the lob descriptor
				Check(OraCall.OCIDescriptorAlloc.Invoke(hOCIEnv, ref Lob, OCIConst.OCI_DTYPE_LOB, 0, IntPtr.Zero));
				hLobLocator = Lob;
				FNativeHandle = true;
			}
		}

		/// <summary>
		/// A temporary LOB owned by this object is first freed on the server, then the descriptor
		/// itself. A foreign locator is only forgotten. FCharsetForm is reset so the next locator's
		/// form is queried again.
		/// </summary>
		public virtual void FreeBlob() {
			if (hLobLocator != IntPtr.Zero &&
				FNativeHandle &&
				IsTemporary() != (LongBool)0 &&
				IsInit()) {
				Check(OraCall.OCILobFreeTemporary.Invoke(FSvcCtx, OraCall.hOCIError, hLobLocator));
			}
			if (hLobLocator != IntPtr.Zero) {
				if (FNativeHandle) {
					// Deallocate the lob descriptor
					Check(OraCall.OCIDescriptorFree.Invoke(hLobLocator, OCIConst.OCI_DTYPE_LOB));
				}
				hLobLocator = IntPtr.Zero;
				FCharsetForm = 0;
				FNativeHandle = false;
			}
		}

		public void FreeLob() {
			FreeBlob();
		}

		public override void Disconnect() {
			FreeBlob();
		}

		/// <summary>
		/// Sets OCI_ATTR_LOBEMPTY on the descriptor, turning it into an initialized empty LOB. The
		/// locator must already be allocated, because no CheckAlloc is done here.
		/// </summary>
		public void Init() {
			int l = 0;
			Check(OraCall.OCIAttrSet2.Invoke(hLobLocator, OCIConst.OCI_DTYPE_LOB, ref l, 0, OCIConst.OCI_ATTR_LOBEMPTY, OraCall.hOCIError));
		}

		/// <summary>
		/// Requires OCI 8.1. Any current locator is released first. The enum ordinal plus one is
		/// passed as the temporary LOB type, with session duration.
		/// </summary>
		public void CreateTemporary(TLobType LobType) {
			OraCall.CheckOCI81();
			FreeLob();
			byte CLobType = (byte)(((byte)LobType) + 1);

			// With a connection, an NClob temporary is created by server-side PL/SQL instead of
			// OCILobCreateTemporary.
			if ((LobType == TLobType.ltNClob) && FConnection != null) {
				CreateTemporaryNClobViaCommand(this);
			}
			else {
				AllocLob();
				Check(OraCall.OCILobCreateTemporary.Invoke(FSvcCtx, OraCall.hOCIError, hLobLocator,
					0, 0, CLobType, 0, OCIConst.OCI_DURATION_SESSION));
			}
			FLobType = LobType;
			if (CLobType == OCIConst.SQLCS_NCHAR || CLobType == OCIConst.SQLCS_IMPLICIT) {
				FCharsetForm = OCIConst.SQLCS_IMPLICIT;
			}
			else {
				FCharsetForm = OCIConst.SQLCS_NCHAR;
			}
		}

		public void FreeTemporary() {
			FreeBlob();
		}

		/// <summary>
		/// On OCI before 8.1, false is returned without asking the server.
		/// </summary>
		public LongBool IsTemporary() {
			LongBool Result = default(LongBool);
			if (OraCall.OCIVersion >= OCIConst.OCI_8100) {
				Check(OraCall.OCILobIsTemporary.Invoke(hOCIEnv, OraCall.hOCIError, hLobLocator, ref Result));
			}
			else {
				Result = (LongBool)0;
			}
			return Result;
		}

		public bool IsInit() {
			bool Result;
			int B = 0;

			CheckAlloc();

			Check(OraCall.OCILobLocatorIsInit.Invoke(hOCIEnv, OraCall.hOCIError, hLobLocator, ref B));
			Result = B != 0;
			return Result;
		}

		/// <summary>
		/// Returns the server length as OCI reports it. When that length is zero, or the locator is
		/// not initialized, nothing needs reading, so FNeedReadLob is cleared.
		/// </summary>
		public uint LengthLob() {
			uint Result;
			uint AmtRead = 0;

			CheckAlloc();
			CheckSession();

			if (IsInit()) {
				Check(OraCall.OCILobGetLength.Invoke(FSvcCtx, OraCall.hOCIError, hLobLocator, ref AmtRead));
				Result = (uint)AmtRead;
				if (Result == 0) {
					FNeedReadLob = false;
				}
			}
			else {
				Result = 0;
				FNeedReadLob = false;
			}
			return Result;
		}

		public void EnableBuffering() {
			CheckAlloc();
			CheckSession();
			Check(OraCall.OCILobEnableBuffering.Invoke(FSvcCtx, OraCall.hOCIError, hLobLocator));
		}

		public void DisableBuffering() {
			CheckAlloc();
			CheckSession();
			Check(OraCall.OCILobDisableBuffering.Invoke(FSvcCtx, OraCall.hOCIError, hLobLocator));
		}

		public void ReadLob() {
			PPieceHeader SharedPiece = (PPieceHeader)IntPtr.Zero;
			ReadLob(ref SharedPiece);
		}

		/// <summary>
		/// Trims the server LOB to zero, then writes each piece in one-piece mode at a running
		/// 1-based offset. The offset grows by the amount OCI returns, which is counted in
		/// characters for Unicode CLOBs.
		/// </summary>
		public unsafe void WriteLob() {
			uint BytesWritten;
			uint BytesToWrite;
			ushort CSId;
			byte B;

			CheckAlloc();
			CheckSession();
			CheckInit();
			CheckCharSetForm();

			Check(OraCall.OCILobTrim.Invoke(FSvcCtx, OraCall.hOCIError, hLobLocator, 0));
			PPieceHeader p = FirstPiece();
			BytesWritten = 1;
			while ((nint)p != IntPtr.Zero) {
				BytesToWrite = (uint)p.Used;
				// Under the OCI 8.0 call style, a trailing zero byte in each non-Unicode character
				// piece is not written.
				if (OraCall.PossibleOCICallStyles == TOCICallStyleSet.OCI80) {
					if (FLobType != TLobType.ltBlob && !FIsUnicode) {
						B = Marshal.ReadByte((nint)p, sizeof(TPieceHeader) + (int)BytesToWrite - 1);
						if (B == 0) {
							BytesToWrite--;
						}
					}
				}

				uint BytesWrittenPack;
				if (FIsUnicode) {
					CSId = OCIConst.OCI_UTF16ID;
					if (FLobType != TLobType.ltBlob) {
						// OCI expects a character count here; a 200-byte UTF-16 piece is sent as
						// 100.
						BytesWrittenPack = BytesToWrite / CharSize();
					}
					else {
						BytesWrittenPack = BytesToWrite;
					}
				}
				else {
					// A Unicode OCI environment accepts CLOB data only in Unicode form, so this
					// raises.
					if (FLobType != TLobType.ltBlob && FUnicodeEnv) {
						throw new System.Exception(Borland.Delphi.Units.System.LoadResString(typeof(OraConsts), "Devart.Odac.OraConsts:SClobMustBeUnicode"));
					}
					CSId = (ushort)FCharsetId;
					BytesWrittenPack = BytesToWrite;
				}

				Check(OraCall.OCILobWrite.Invoke(
					FSvcCtx, OraCall.hOCIError, hLobLocator, ref BytesWrittenPack, BytesWritten,
					CRFunctions.PtrOffset((nint)p, sizeof(TPieceHeader)), BytesToWrite,
					OCIConst.OCI_ONE_PIECE, IntPtr.Zero, IntPtr.Zero, CSId, (byte)FCharsetForm));
				p = p.Next;
				BytesWritten += BytesWrittenPack;
			}
		}

		/// <summary>
		/// When uncached, reads straight from the server into Dest; the 0-based Position becomes
		/// OCI's 1-based offset. A Count of 0 means the whole LOB: the amount comes from LengthLob
		/// and the buffer size from Size. The result is in bytes.
		/// </summary>
		public override uint Read(uint Position, uint Count, nint Dest) {
			uint Result = 0;

			if (!Cached) {
				CheckAlloc();
				CheckSession();
				if (IsInit()) {
					int ReadStatus;
					ushort CSId;

					uint FCount = Count;
					CheckCharSetForm();
					if (FCount == 0) {
						FCount = LengthLob();
					}
					if (Count == 0) {
						Count = Size;
					}
					if (FIsUnicode) {
						CSId = OCIConst.OCI_UTF16ID;
					}
					else {
						CSId = (ushort)(0);
					}
					if (OraCall.OCIVersion >= 10000) {
						long aAmt = FCount;
						long aCharAmt = FCount;
						ReadStatus = OraCall.OCILobRead2.Invoke(FSvcCtx, OraCall.hOCIError, hLobLocator,
							ref aAmt, ref aCharAmt, Position + 1, Dest, Count, 1,
							IntPtr.Zero, IntPtr.Zero, CSId, (byte)FCharsetForm);
						FCount = (uint)aCharAmt;
						Result = (uint)aAmt;
					}
					else {
						ReadStatus = OraCall.OCILobRead.Invoke(FSvcCtx, OraCall.hOCIError, hLobLocator,
							ref FCount, Position + 1, Dest, Count,
							IntPtr.Zero, IntPtr.Zero, CSId, (byte)FCharsetForm);
						Result = FCount * CharSize();
					}
					if (ReadStatus != OCIConst.OCI_NEED_DATA) {
						Check(ReadStatus);
					}
				}
			}
			else {
				Result = base.Read(Position, Count, Dest);
			}
			return Result;
		}

		public override void Write(uint Position, uint Count, IntPtr Source) {
			// Writes always go into the in-memory pieces; WriteLob is needed to send them to the
			// server.
			Cached = true;
			base.Write(Position, Count, Source);
		}

		public override void Clear() {
			FNeedReadLob = false;
			base.Clear();
		}

		/// <summary>
		/// A nonzero size needs the stale data loaded first so the kept part exists; truncating to
		/// zero discards it without reading.
		/// </summary>
		public override void Truncate(uint NewSize) {
			if (NewSize != 0) {
				CheckValue();
			}
			else {
				FNeedReadLob = false;
			}
			base.Truncate(NewSize);
		}

		/// <summary>
		/// Forces the static initialization of OraClasses before any TOraLob is used.
		/// </summary>
		static TOraLob() {
			RuntimeHelpers.RunClassConstructor(typeof(OraClasses).TypeHandle);
		}

		[Browsable(false)]
		public nint OCISvcCtx {
			get {
				return FSvcCtx;
			}
			[param: In]
			set {
				SetOCISvcCtx(value);
			}
		}

		[Browsable(false)]
		public TOCIConnection Connection {
			get {
				return FConnection;
			}
			[param: In]
			set {
				SetConnection(value);
			}
		}

		[Browsable(false)]
		public nint OCILobLocator {
			get {
				return GetOCILobLocator();
			}
			set {
				SetOCILobLocator(value);
			}
		}

		[Browsable(false)]
		public nint OCILobLocatorPtr {
			get {
				return GetOCILobLocatorPtr();
			}
		}

		[Browsable(false)]
		public bool Cached {
			get {
				return FCached;
			}
			[param: In]
			set {
				SetCached(value);
			}
		}

		[Browsable(false)]
		public TLobType LobType {
			get {
				return FLobType;
			}
			set {
				FLobType = value;
			}
		}

		/// <summary>
		/// Runs a PL/SQL block that binds a new, unallocated TOraLob as a national parameter and
		/// creates the temporary in it, then moves the resulting locator into Self.
		/// </summary>
		private static void CreateTemporaryNClobViaCommand([In] TOraLob Self) {
			TOCICommand Command = new TOCICommand();
			try {
				Command.SetConnection(Self.FConnection);
				Command.SetProp(5, false);
				Command.SetSQL("begin dbms_lob.createtemporary(:TempClob, False); end;");
				TOraLob TempLob;
				TOraParamDesc Param = (TOraParamDesc)Command.Params[0];
				Param.SetDataType(103);
				Param.SetParamType(TParamDirection.pdInput);
				Param.SetNational(true);
				TempLob = new TOraLob(IntPtr.Zero);
				Param.SetObject(TempLob);
				TempLob.Release();
				Command.Execute(1);
				// The setter releases Self's old locator and marks the new one as foreign. The
				// next two lines swap ownership, so only Self frees the temporary.
				Self.OCILobLocator = TempLob.hLobLocator;
				TempLob.FNativeHandle = false;
				Self.FNativeHandle = true;
			}
			finally {
				Command.Free();
			}
		}
	}
}
