using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Borland.Delphi;
using Devart.Dac;

namespace Devart.IbDac
{
	/// <summary>
	/// A blob field or parameter: its server ID (ISC_QUAD, kept in an 8-byte native buffer that
	/// GetIDPtr hands to the XSQLVAR) and its content, read with isc_open_blob2/isc_get_segment when
	/// the ID is set and written with isc_create_blob2/isc_put_segment before a command runs. A
	/// Unicode blob holds UTF-16 here and the column's charset on the server.
	/// </summary>
	public partial class TIBCBlob
	{
		protected internal TGDSConnection FConnection;
		protected internal TGDSTransaction FTransaction;
		protected internal IntPtr FIDPtr;
		protected internal IntPtr FDbHandle;
		protected internal IntPtr FTrHandle;
		protected internal bool FCached = true;
		protected internal bool FStreamed;
		protected internal int FCharsetID;
		protected internal int FSubType;

		private const int isc_segment = 335544366;
		private const int isc_segstr_eof = 335544367;

		public TIBCBlob(bool IsUnicode) : base(IsUnicode)
		{
			FIDPtr = Marshal.AllocHGlobal(8);
			Marshal.WriteInt64(FIDPtr, 0);
		}

		public TIBCBlob(TGDSConnection Connection, TGDSTransaction Transaction) : this(false)
		{
			FConnection = Connection;
			FTransaction = Transaction;
		}

		/// <summary>A blob over the raw handles (the addresses of the database and transaction handles) of the default client library.</summary>
		public TIBCBlob(IntPtr DbHandle, IntPtr TrHandle) : this(false)
		{
			FDbHandle = DbHandle;
			FTrHandle = TrHandle;
		}

		private IntPtr DbHandle
		{
			get { return FConnection != null ? FConnection.FDatabaseHandle : FDbHandle; }
		}

		private IntPtr TrHandle
		{
			get { return FTransaction != null ? FTransaction.FTransactionHandle : FTrHandle; }
		}

		private TGDS GDS
		{
			get { return FConnection != null ? FConnection.FGDS : Units.IBCCallUni.GDSList.GetGDS(""); }
		}

		public TGDSConnection Connection { get { return FConnection; } set { FConnection = value; } }
		public TGDSTransaction Transaction { get { return FTransaction; } set { FTransaction = value; } }
		public bool Cached { get { return FCached; } set { FCached = value; } }
		public bool Streamed { get { return FStreamed; } set { FStreamed = value; } }
		public int CharsetID { get { return FCharsetID; } set { FCharsetID = value; } }
		public int SubType { get { return FSubType; } set { FSubType = value; } }

		/// <summary>The server ID; setting it reads the blob's content when a connection is at hand.</summary>
		public long ID
		{
			get { return Marshal.ReadInt64(FIDPtr); }
			set
			{
				Marshal.WriteInt64(FIDPtr, value);
				if (DbHandle != IntPtr.Zero && TrHandle != IntPtr.Zero && value != 0)
					ReadBlob();
			}
		}

		public IntPtr GetIDPtr()
		{
			return FIDPtr;
		}

		private Encoding ServerEncoding
		{
			get { return FCharsetID == 3 || FCharsetID == 4 ? Encoding.UTF8 : Encoding.Default; }
		}

		private void Check(int Status, IntPtr StatusVector)
		{
			if (Status <= 0)
				return;
			if (FConnection != null)
				FConnection.IBCError(ref StatusVector, true, null);
			else
				throw new EIBCError(0, Status, "Blob operation failed", "");
		}

		/// <summary>Replaces the content with the server blob of ID.</summary>
		public void ReadBlob()
		{
			TGDS GDS = this.GDS;
			IntPtr StatusVector = Marshal.AllocHGlobal(20 * IntPtr.Size);
			IntPtr Handle = Marshal.AllocHGlobal(IntPtr.Size);
			IntPtr Length = Marshal.AllocHGlobal(2);
			IntPtr Buffer = Marshal.AllocHGlobal(32768);
			MemoryStream Data = new MemoryStream();
			GDS.Busy();
			try
			{
				Marshal.WriteIntPtr(Handle, IntPtr.Zero);
				Check(GDS.isc_open_blob2(StatusVector, DbHandle, TrHandle, Handle, FIDPtr, 0, null), StatusVector);
				try
				{
					while (true)
					{
						int Status = GDS.isc_get_segment(StatusVector, Handle, Length, 32768, Buffer);
						if (Status == isc_segstr_eof)
							break;
						if (Status != 0 && Status != isc_segment)
							Check(Status, StatusVector);
						byte[] Segment = new byte[(ushort)Marshal.ReadInt16(Length)];
						Marshal.Copy(Buffer, Segment, 0, Segment.Length);
						Data.Write(Segment, 0, Segment.Length);
					}
				}
				finally
				{
					GDS.isc_close_blob(StatusVector, Handle);
				}
			}
			finally
			{
				GDS.Release();
				Marshal.FreeHGlobal(Handle);
				Marshal.FreeHGlobal(StatusVector);
				Marshal.FreeHGlobal(Length);
				Marshal.FreeHGlobal(Buffer);
			}
			byte[] Bytes = Data.ToArray();
			if (IsUnicode)
				Bytes = Encoding.Unicode.GetBytes(ServerEncoding.GetString(Bytes));
			Clear();
			if (Bytes.Length > 0)
			{
				IntPtr Source = Marshal.AllocHGlobal(Bytes.Length);
				try
				{
					Marshal.Copy(Bytes, 0, Source, Bytes.Length);
					Write(0, (uint)Bytes.Length, Source);
				}
				finally
				{
					Marshal.FreeHGlobal(Source);
				}
			}
		}

		/// <summary>Writes the content into a new server blob and takes its ID.</summary>
		public void WriteBlob()
		{
			byte[] Bytes = new byte[Size];
			if (Bytes.Length > 0)
			{
				IntPtr Dest = Marshal.AllocHGlobal(Bytes.Length);
				try
				{
					Read(0, (uint)Bytes.Length, Dest);
					Marshal.Copy(Dest, Bytes, 0, Bytes.Length);
				}
				finally
				{
					Marshal.FreeHGlobal(Dest);
				}
			}
			if (IsUnicode)
				Bytes = ServerEncoding.GetBytes(Encoding.Unicode.GetString(Bytes));
			TGDS GDS = this.GDS;
			IntPtr StatusVector = Marshal.AllocHGlobal(20 * IntPtr.Size);
			IntPtr Handle = Marshal.AllocHGlobal(IntPtr.Size);
			IntPtr Buffer = Marshal.AllocHGlobal(32767);
			GDS.Busy();
			try
			{
				Marshal.WriteIntPtr(Handle, IntPtr.Zero);
				Marshal.WriteInt64(FIDPtr, 0);
				Check(GDS.isc_create_blob2(StatusVector, DbHandle, TrHandle, Handle, FIDPtr, 0, null), StatusVector);
				try
				{
					for (int Pos = 0; Pos < Bytes.Length; Pos += 32767)
					{
						int Count = Math.Min(32767, Bytes.Length - Pos);
						Marshal.Copy(Bytes, Pos, Buffer, Count);
						Check(GDS.isc_put_segment(StatusVector, Handle, (ushort)Count, Buffer), StatusVector);
					}
				}
				finally
				{
					Check(GDS.isc_close_blob(StatusVector, Handle), StatusVector);
				}
			}
			finally
			{
				GDS.Release();
				Marshal.FreeHGlobal(Handle);
				Marshal.FreeHGlobal(StatusVector);
				Marshal.FreeHGlobal(Buffer);
			}
		}

		/// <summary>Nothing stays open between reads and writes: each one opens and closes its own handle.</summary>
		public void CloseBlob()
		{
		}

		public override void Dispose()
		{
			if (FIDPtr != IntPtr.Zero)
				Marshal.FreeHGlobal(FIDPtr);
			FIDPtr = IntPtr.Zero;
			base.Dispose();
		}
	}
}
