/*
 * Frames binary protocol traffic over a TCRVio transport by buffering both directions and sending
 * 16- and 32-bit integers most significant byte first. Writers append to an in-memory write
 * buffer, optionally inside nested size blocks whose 32-bit length fields are filled in on leave,
 * and nothing reaches the transport until FlushSend. Readers draw from a 64 KiB read buffer that
 * is refilled only after its current bytes are consumed, so values and zero-terminated strings may
 * straddle a refill. The instance owns its transport and closes and frees it when it is replaced
 * or disposed.
 */
namespace Devart.PgDac
{
	using System;
	using System.IO;
	using System.Text;
	using System.Reflection;
	using Borland.Delphi;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using Devart.Dac;
	using Devart.PgDac.Units;

	[TUnitName("Devart.PgDac.PgSQLNetUni")]
	public partial class TPgSQLNet : System.IDisposable
	{
		/// <summary>
		/// Transport owned by this instance; only SetVio replaces it, closing and freeing the
		/// previous one.
		/// </summary>
		internal TCRVio FVio;
		internal System.IO.MemoryStream FReadBuffer;
		internal System.IO.MemoryStream FWriteBuffer;
		/// <summary>
		/// Count of valid bytes placed in FReadBuffer's array by the last refill; the stream's own
		/// length stays 65536, so this, not Length, marks the end of readable data.
		/// </summary>
		internal int FReadBufLen;
		/// <summary>
		/// Write-buffer offsets of size fields still waiting for their length; PushOffset
		/// pre-increments, so slot 0 is never used and FOffsetStackPos 0 means empty.
		/// </summary>
		internal int[] FOffsetStack;
		internal int FOffsetStackPos;
		
		static TPgSQLNet()
		{
			// Forces the PgSQLNetUni unit's static initialization to run before this type is used.
			RuntimeHelpers.RunClassConstructor(typeof(Devart.PgDac.Units.PgSQLNetUni).TypeHandle);
		}
		
		/// <summary>
		/// Guards Dispose so that a second call does nothing.
		/// </summary>
		protected internal bool Disposed_;
		
		internal void SetVio([In] TCRVio Value)
		{
			if (FVio != null)
			{
				FVio.Close();
				FVio.Free();
			}
			FVio = Value;
		}
		
		internal void PushOffset([In] int Offset)
		{
			FOffsetStackPos++;
			// First push on a null array: position becomes 1, 1 >= 0, so the array grows to 25
			// slots; it then grows by 25 each time it fills.
			if (FOffsetStackPos >= (((FOffsetStack != null)?FOffsetStack.Length:0)))
			{
				System.Array.Resize(ref FOffsetStack, ((((FOffsetStack != null)?FOffsetStack.Length:0)) + 25));
			}
			FOffsetStack[FOffsetStackPos] = Offset;
		}
		
		internal void PopOffset(ref int Offset)
		{
			// No bounds check: every pop must match an earlier push, or this reads slot 0 or a
			// negative index.
			Offset = FOffsetStack[FOffsetStackPos];
			FOffsetStackPos--;
		}
		
		internal void UpdateReadBuffer()
		{
			FReadBuffer.Position = 0L;
			byte[] Buf = FReadBuffer.GetBuffer();
			// Overwrites the buffer from index 0, so it must only run after all earlier bytes are
			// consumed; a zero-byte read throws from VioRead.
			FReadBufLen = VioRead(ref Buf, 0, 65536);
		}
		
		internal void CheckReadBuffer()
		{
			// Refills both before the first read (length 0) and once Position has reached the
			// valid end.
			if (((FReadBufLen == 0)) || ((FReadBuffer.Position >= FReadBufLen)))
			{
				UpdateReadBuffer();
			}
		}
		
		/// <summary>
		/// Collects bytes up to a zero byte (Count &lt; 0) or up to Count bytes, stopping early at
		/// a zero byte; returns null when nothing was read.
		/// </summary>
		internal System.IO.MemoryStream ReadStringToStream(int Count)
		{
			StringScanState V;
			
			V = new StringScanState();
			V.Count = Count;
			int i = 0;
			V.Result = ((System.IO.MemoryStream)null);
			CheckReadBuffer();
			V.p = ((int)(FReadBuffer.Position));
			V.i = V.p;
			V.Buf = FReadBuffer.GetBuffer();
			// Example with buffer "ab\0c" at position 0 and Count -1: i stops at 2 on the zero
			// byte, bytes 0..1 are flushed, and Position becomes 3, just past the terminator.
			while (((V.Count < 0) || ((i < V.Count))) && ((V.Buf[V.i] != (byte)0)))
			{
				V.i++;
				i++;
				// Reaching the valid end saves the pending segment before the refill overwrites
				// it, then scanning restarts at index 0.
				if (V.i >= FReadBufLen)
				{
					FlushScanSegment(ref V);
					UpdateReadBuffer();
					V.p = 0;
					V.i = 0;
				}
			}
			if (V.i > V.p)
			{
				FlushScanSegment(ref V);
			}
			// A terminated read consumes the zero byte; a counted read leaves Position on the byte
			// where it stopped.
			if (V.Count < 0)
			{
				FReadBuffer.Position = V.i + 1L;
			}
			else
			{
				FReadBuffer.Position = V.i;
			}
			return V.Result;
		}
		
		internal int VioRead(ref byte[] Buffer, int Offset, int Count)
		{
			int Result;
			
			Result = FVio.ReadNoWait(ref Buffer, Offset, Count);
			// A zero-byte read is treated as a fatal error carrying the transport's last error.
			if (Result == 0)
			{
				throw new EPgError(TPgSeverity.sFatal, FVio.LastError);
			}
			return Result;
		}
		
		internal void VioWrite([In] byte[] Buffer, int Offset, int Count)
		{
			int I;
			
			I = FVio.Write(Buffer, Offset, Count);
			// A short write is fatal; no retry of the remaining bytes is made.
			if (I != Count)
			{
				throw new EPgError(TPgSeverity.sFatal, FVio.LastError);
			}
		}
		
		public TPgSQLNet()
		{
			// Capacity and length are both set so GetBuffer exposes a full 64 KiB array that
			// VioRead fills directly.
			FReadBuffer = new System.IO.MemoryStream(65536);
			FReadBuffer.SetLength(65536L);
			FWriteBuffer = new System.IO.MemoryStream(8192);
		}
		
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				// Setting null closes and frees the current transport through SetVio.
				SetVio(((TCRVio)null));
				Borland.Delphi.TObjectHelper.Free(FReadBuffer);
				Borland.Delphi.TObjectHelper.Free(FWriteBuffer);
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Sends the whole write buffer in one transport write and empties it; returns false,
		/// sending nothing, when the buffer is empty.
		/// </summary>
		public bool FlushSend()
		{
			bool Result;
			
			Result = false;
			if (FWriteBuffer.Length > 0L)
			{
				VioWrite(FWriteBuffer.GetBuffer(), 0, ((int)(FWriteBuffer.Length)));
				FWriteBuffer.SetLength(0L);
				FWriteBuffer.Position = 0L;
				Result = true;
			}
			return Result;
		}
		
		public  void WriteBytes([In] byte[] Buffer, int Offset, int Count)
		{
			FWriteBuffer.Write(Buffer, Offset, Count);
		}
		
		public void WriteBytes(IntPtr Buffer, int Offset, int Count)
		{
			byte[] Data;
			
			Data = new byte[Count];
			// Copies Count bytes from unmanaged memory starting Offset bytes past Buffer.
			Marshal.Copy(new IntPtr(Buffer.ToInt64() + Offset), Data, 0, Count);
			FWriteBuffer.Write(Data, 0, Count);
		}
		
		public void WriteByte(byte Value)
		{
			FWriteBuffer.WriteByte(Value);
		}
		
		public void WriteWord(ushort Value)
		{
			// High byte first, e.g. 0x1234 is written as 0x12 then 0x34.
			WriteByte(((byte)((uint)Value >> 8)));
			WriteByte(((byte)(Value)));
		}
		
		public void WriteInt16(short Value)
		{
			WriteByte(((byte)((uint)Value >> 8)));
			WriteByte(((byte)(Value)));
		}
		
		public void WriteInt32(int Value)
		{
			WriteByte(((byte)((uint)Value >> 24)));
			WriteByte(((byte)((uint)Value >> 16)));
			WriteByte(((byte)((uint)Value >> 8)));
			WriteByte(((byte)(Value)));
		}
		
		/// <summary>
		/// Overwrites four bytes at Offset and restores the write position, so later writes
		/// continue at the end; LeaveSizeBlock uses this to fill in length fields.
		/// </summary>
		public void WriteInt32(int Value, int Offset)
		{
			int OldPos;
			
			OldPos = ((int)(FWriteBuffer.Position));
			try
			{
				FWriteBuffer.Position = Offset;
				WriteInt32(Value);
			}
			finally
			{
				FWriteBuffer.Position = OldPos;
			}
		}
		
		public void WriteInt64(long Value)
		{
			int i;
			
			// BitConverter yields host byte order; emitting B[7] first puts the most significant
			// byte first on a little-endian host.
			byte[] B = BitConverter.GetBytes(Value);
			i = 0;
			do
			{
				WriteByte(B[7 - i]);
				i++;
			}
			while(!((i == 8)));
		}
		
		public void WriteDouble(double Value)
		{
			int i;
			
			byte[] B = BitConverter.GetBytes(Value);
			i = 0;
			do
			{
				WriteByte(B[7 - i]);
				i++;
			}
			while(!((i == 8)));
		}
		
		public void WriteSingle(float Value)
		{
			int I;
			
			// Reinterprets the float's bits as an int so WriteInt32 sends them high byte first.
			I = System.BitConverter.ToInt32(System.BitConverter.GetBytes(Value), 0);
			WriteInt32(I);
		}
		
		public void WriteChar(AnsiChar Value)
		{
			WriteByte(((byte)(Value)));
		}
		
		public void WriteString([In] AnsiString Value)
		{
			// Empty or null text writes only the zero terminator.
			if (((((Value.Data != null)?Value.Data.Length:0)) > 0))
			{
				WriteBytes(Value.Data, 0, ((((Value.Data != null)?Value.Data.Length:0))));
			}
			WriteByte(((byte)(0)));
		}
		
		/// <summary>
		/// Writes the first Len bytes plus a terminator, then pads with zeros to Len bytes; e.g.
		/// "abc" with Len 8 writes "abc\0" then n = 8 - 3 - 1 = 4 zero bytes. Padding is added only
		/// when Value is shorter than Len - 1 bytes.
		/// </summary>
		public void WriteString([In] AnsiString Value, int Len)
		{
			int n;
			
			byte[] Str;
			AnsiString Part = new AnsiString();
			Part.Data = Borland.Delphi.Units.System.AnsiCopy(Value.Data, 1, Len);
			WriteString(Part);
			n = Len - (((Value.Data != null)?Value.Data.Length:0)) - 1;
			if (n > 0)
			{
				Str = new byte[n];
				WriteBytes(Str, 0, n);
			}
		}
		
		/// <summary>
		/// Each pass refills if needed and copies the smaller of the buffered bytes and the bytes
		/// still wanted, so large reads span several refills; Count &lt;= 0 reads nothing.
		/// </summary>
		public void ReadBytes(ref byte[] Buffer, int Offset, int Count)
		{
			int i;
			int n;
			
			i = 0;
			if (i < Count)
			{
				do
				{
					CheckReadBuffer();
					n = ((int)(FReadBufLen - FReadBuffer.Position));
					if (n > (Count - i))
					{
						n = Count - i;
					}
					FReadBuffer.Read(Buffer, Offset + i, n);
					i += n;
				}
				while(!((i >= Count)));
			}
		}
		
		public void ReadBytes(IntPtr Buffer, int Offset, int Count)
		{
			byte[] Data;
			Data = new byte[Count < 0 ? 0 : Count];
			ReadBytes(ref Data, 0, Count);
			// Stages through a managed array, then copies to unmanaged memory Offset bytes past
			// Buffer.
			Marshal.Copy(Data, 0, new IntPtr(Buffer.ToInt64() + Offset), Count);
		}
		
		public byte ReadByte()
		{
			byte Result;
			
			CheckReadBuffer();
			Result = ((byte)(FReadBuffer.ReadByte()));
			return Result;
		}
		
		public ushort ReadWord()
		{
			ushort Result;
			
			// C# evaluates operands left to right, so the first byte read becomes the high byte.
			Result = ((ushort)((ReadByte() << 8) | ReadByte()));
			return Result;
		}
		
		public short ReadInt16()
		{
			short Result;
			
			Result = ((short)((ReadByte() << 8) | ReadByte()));
			return Result;
		}
		
		public int ReadInt32()
		{
			int Result;
			
			Result = (ReadByte() << 24) | (ReadByte() << 16) | (ReadByte() << 8) | (ReadByte());
			return Result;
		}
		
		public long ReadInt64()
		{
			int i;
			byte[] buf;
			long Result;
			
			buf = new byte[8];
			ReadBytes(ref buf, 0, 8);
			i = 0;
			do
			{
				// XOR swaps exchange bytes 0-7, 1-6, 2-5 and 3-4, turning network order into the
				// host order BitConverter expects on a little-endian host.
				buf[i] ^= buf[7 - i];
				buf[7 - i] ^= buf[i];
				buf[i] ^= buf[7 - i];
				i++;
			}
			while(!((i == 4)));
			Result = BitConverter.ToInt64(buf, 0);
			return Result;
		}
		
		public float ReadSingle()
		{
			int i;
			byte[] buf;
			float Result;
			
			buf = new byte[4];
			ReadBytes(ref buf, 0, 4);
			i = 0;
			do
			{
				// Same in-place reversal for four bytes: 0-3 and 1-2.
				buf[i] ^= buf[3 - i];
				buf[3 - i] ^= buf[i];
				buf[i] ^= buf[3 - i];
				i++;
			}
			while(!((i == 2)));
			Result = System.BitConverter.ToSingle(buf, 0);
			return Result;
		}
		
		public double ReadDouble()
		{
			int i;
			byte[] buf;
			double Result;
			
			buf = new byte[8];
			ReadBytes(ref buf, 0, 8);
			i = 0;
			do
			{
				buf[i] ^= buf[7 - i];
				buf[7 - i] ^= buf[i];
				buf[i] ^= buf[7 - i];
				i++;
			}
			while(!((i == 4)));
			Result = System.BitConverter.ToDouble(buf, 0);
			return Result;
		}
		
		public AnsiChar ReadChar()
		{
			AnsiChar Result;
			
			Result = (AnsiChar)ReadByte();
			return Result;
		}
		
		public AnsiString ReadString()
		{
			AnsiString Result;
			
			Result = ReadString(-1);
			return Result;
		}
		
		public AnsiString ReadString(int Count)
		{
			AnsiString Result = new AnsiString();
			
			System.IO.MemoryStream S = ReadStringToStream(Count);
			try
			{
				if (S != null)
				{
					byte[] Buf = S.GetBuffer();
					// Only S.Length bytes are decoded, since GetBuffer may return an array longer
					// than the data written.
					Result.Data = Borland.Delphi.Units.System.ToAnsiText(System.Text.Encoding.Default.GetString(Buf, 0, (int)(S.Length)));
				}
				else
				{
					// Nothing read, e.g. an immediate zero byte, yields null Data rather than an
					// empty array.
					Result.Data = null;
				}
			}
			finally
			{
				Borland.Delphi.TObjectHelper.Free(S);
			}
			return Result;
		}
		
		/// <summary>
		/// Copies the string's bytes to Buffer and, by default, a zero byte after them; the
		/// returned count excludes that byte, so Buffer needs room for one more.
		/// </summary>
		public int ReadString(IntPtr Buffer, int Count, [DefaultParameterValue(true)] bool AddNull)
		{
			int Result;
			
			AnsiString Str = ReadString(Count);
			byte[] Buf;
			Result = ((((Str.Data != null)?Str.Data.Length:0)));
			Buf = System.Text.Encoding.Default.GetBytes(Borland.Delphi.Units.System.FromAnsiText(Str.Data));
			Marshal.Copy(Buf, 0, Buffer, Result);
			if (AddNull)
			{
				Marshal.WriteByte(Buffer, Result, (byte)0);
			}
			return Result;
		}
		
		public string ReadWideString()
		{
			string Result;
			
			Result = ReadWideString(-1);
			return Result;
		}
		
		public string ReadWideString(int Count)
		{
			string Result;
			
			System.IO.MemoryStream S = ReadStringToStream(Count);
			try
			{
				if (S != null)
				{
					byte[] Buf = S.GetBuffer();
					// The collected bytes are decoded as UTF-8; nothing read gives an empty
					// string.
					Result = System.Text.Encoding.UTF8.GetString(Buf, 0, (int)(S.Length));
				}
				else
				{
					Result = "";
				}
			}
			finally
			{
				Borland.Delphi.TObjectHelper.Free(S);
			}
			return Result;
		}
		
		/// <summary>
		/// Re-encodes as UTF-16 little-endian and returns the byte count, two per char; e.g. "hé"
		/// gives 4, and the 16-bit terminator goes at offset 4.
		/// </summary>
		public int ReadWideString(IntPtr Buffer, int Count, [DefaultParameterValue(true)] bool AddNull)
		{
			int Result;
			
			string S = ReadWideString(Count);
			Result = ((((S != null)?S.Length:0)) * sizeof(short));
			byte[] Buf = System.Text.Encoding.Unicode.GetBytes(S);
			Marshal.Copy(Buf, 0, Buffer, Result);
			if (AddNull)
			{
				Marshal.WriteInt16(Buffer, Result, (short)0);
			}
			return Result;
		}
		
		/// <summary>
		/// Reserves a 4-byte length field and remembers its offset; blocks nest and must be closed
		/// in reverse order.
		/// </summary>
		public void EnterSizeBlock()
		{
			PushOffset(((int)(FWriteBuffer.Position)));
			WriteInt32(0);
		}
		
		/// <summary>
		/// Example: Enter at position 10 moves to 14, then 6 more bytes give 20; false stores 20 -
		/// 10 - 4 = 6, true stores 10, counting the length field itself.
		/// </summary>
		public void LeaveSizeBlock([DefaultParameterValue(false)] bool AllowSizeRoom)
		{
			int Offset = 0;
			
			PopOffset(ref Offset);
			if (AllowSizeRoom)
			{
				WriteInt32(((int)(FWriteBuffer.Position - Offset)), Offset);
			}
			else
			{
				WriteInt32(((int)(FWriteBuffer.Position - Offset - 4L)), Offset);
			}
		}
		
		/// <summary>
		/// Also drops any unfinished size blocks by resetting the offset stack.
		/// </summary>
		public void ClearWriteBuffer()
		{
			FWriteBuffer.SetLength(0L);
			FWriteBuffer.Position = 0L;
			FOffsetStackPos = 0;
		}
		
		public int GetWriteBufferSize()
		{
			int Result;
			
			Result = ((int)(FWriteBuffer.Length));
			return Result;
		}
		
		public int GetReadBufferAvailable()
		{
			int Result;
			
			// Buffered bytes not yet consumed; 0 before the first refill.
			Result = ((int)(FReadBufLen - FReadBuffer.Position));
			return Result;
		}
		
		[System.ComponentModel.Browsable(false)]
		public TCRVio Vio
		{
			get
			{
				{
					TCRVio Result = FVio;
					return Result;
				}
			}
			set
			{
				// Assigning closes and frees whatever transport was held before.
				SetVio(value);
			}
		}
		
		public void Free()
		{
			// Delphi-style object helpers below all forward to TObjectHelper with this instance or
			// the given class handle.
			Borland.Delphi.TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(DelphiClassRef))]
		public DelphiClassRef ClassType()
		{
			return Borland.Delphi.TObjectHelper.ClassType(this);
		}
		
		[TMethod(4)]
		public static string ClassName(TPgSQLNet.ClassRefHandle Self)
		{
			return Borland.Delphi.TObjectHelper.ClassName(Self);
		}
		
		[TMethod(4)]
		public static bool ClassNameIs(TPgSQLNet.ClassRefHandle Self, [In] string Name)
		{
			return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(4)]
		[return: TAliasType(typeof(DelphiClassRef))]
		public static DelphiClassRef ClassParent(TPgSQLNet.ClassRefHandle Self)
		{
			return Borland.Delphi.TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(4)]
		public static Type ClassInfo(TPgSQLNet.ClassRefHandle Self)
		{
			return Borland.Delphi.TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(4)]
		public static bool InheritsFrom(TPgSQLNet.ClassRefHandle Self, DelphiClassRef AClass)
		{
			return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(4)]
		public static MemberInfo MethodAddress(TPgSQLNet.ClassRefHandle Self, [In] string AName)
		{
			return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(4)]
		public static string MethodName(TPgSQLNet.ClassRefHandle Self, MemberInfo ACode)
		{
			return Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
		}
		
		public Object FieldAddress([In] string AName)
		{
			return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref Object Message)
		{
			Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Creates the result stream lazily, sized 512 for terminated reads or Count for counted
		/// ones, then appends bytes p up to i of the current buffer.
		/// </summary>
		/// <summary>
		/// Frame of ReadStringToStream shared with its nested FlushScanSegment.
		/// </summary>
		private struct StringScanState
		{
			public int Count;
			public System.IO.MemoryStream Result;
			public int p;
			public int i;
			public byte[] Buf;
		}

		private static void FlushScanSegment([In] ref StringScanState State)
		{
			if (State.Result == null)
			{
				if (State.Count < 0)
				{
					State.Result = new System.IO.MemoryStream(512);
				}
				else
				{
					State.Result = new System.IO.MemoryStream(State.Count);
				}
			}
			State.Result.Write(State.Buf, State.p, State.i - State.p);
		}
	}
}
