using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Devart.Dac;
using Devart.Sdac.Units;
using static Devart.Sdac.Units.OLEDBCUni;

namespace Devart.Sdac
{
	public partial class TOLEDBFieldDesc
	{
		protected internal string FBaseCatalogName = "";
		protected internal string FBaseSchemaName = "";
		protected internal string FBaseTableName = "";
		protected internal bool FIsTimestamp;
		protected internal bool FIsLong;
		protected internal string FXMLSchemaCollectionCatalogName = "";
		protected internal string FXMLSchemaCollectionSchemaName = "";
		protected internal string FXMLSchemaCollectionName = "";
		protected internal bool FXMLTyped;
		protected internal string FUDTSchemaname = "";
		protected internal string FUDTName = "";
		protected internal string FUDTCatalogname = "";
		protected internal string FAssemblyTypename = "";
		/// <summary>Where the field's value begins in the provider's row (after its length and status).</summary>
		public int DataOffset;

		public TOLEDBFieldDesc()
		{
		}
	}

	/// <summary>A DBID (a table or column id) in unmanaged memory.</summary>
	public partial class TDBIDAccessor
	{
		protected internal IntPtr FPtr;

		public TDBIDAccessor(IntPtr Ptr)
		{
			FPtr = Ptr;
		}

		public uint eKind
		{
			get { return (uint)Marshal.ReadInt32(FPtr, (int)Marshal.OffsetOf(typeof(DBID), "eKind")); }
			set { Marshal.WriteInt32(FPtr, (int)Marshal.OffsetOf(typeof(DBID), "eKind"), (int)value); }
		}

		public IntPtr pwszName
		{
			get { return Marshal.ReadIntPtr(FPtr, (int)Marshal.OffsetOf(typeof(DBID), "uName")); }
			set { Marshal.WriteIntPtr(FPtr, (int)Marshal.OffsetOf(typeof(DBID), "uName"), value); }
		}

		public void Free()
		{
			FPtr = IntPtr.Zero;
		}
	}

	public partial class TOLEDBTableInfo
	{
		/// <summary>The largest row version (timestamp) read from the table's rows.</summary>
		protected internal long FMaxTimestamp;

		public TOLEDBTableInfo(TCRTablesInfo Owner) : base(Owner)
		{
		}
	}

	/// <summary>
	/// A blob handed to the provider as a stream it reads (ISequentialStream). It is listed in the
	/// stream list of the update that made it until it is freed.
	/// </summary>
	public class TOLEDBStream : ISequentialStream
	{
		protected internal TBlob FBlob;
		protected internal TList FStreamList;
		protected internal uint FPosition;

		public TOLEDBStream(TBlob Blob, TList StreamList)
		{
			FBlob = Blob;
			FStreamList = StreamList;
			if (FStreamList != null)
				FStreamList.Add(this);
		}

		public uint Size
		{
			get { return FBlob.Size; }
		}

		public int Read(IntPtr pv, int cb, IntPtr pcbRead)
		{
			uint Count = FBlob.Read(FPosition, (uint)cb, pv);
			FPosition += Count;
			if (pcbRead != IntPtr.Zero)
				Marshal.WriteInt32(pcbRead, (int)Count);
			return Count < cb ? 1 : 0;
		}

		public void Free()
		{
			if (FStreamList != null)
				FStreamList.Remove(this);
		}
	}
}
