using System;
using System.Runtime.InteropServices;
using System.Text;
using Borland.Delphi;

namespace Devart.IbDac
{
	/// <summary>
	/// One XSQLVAR slot of an XSQLDA in unmanaged memory, read and written in place. Two layouts:
	/// vtGDS (the XSQLVAR of Firebird and InterBase before 7: 32-byte names, no precision) and vtGDS7
	/// (InterBase 7's: sqlprecision, a 32-bit sqllen, 68-byte names). The pointers take the
	/// process's pointer size, so the offsets after sqldata differ between 32- and 64-bit processes.
	/// </summary>
	public partial class TSQLVARAccessor
	{
		protected internal TSQLDA FOwner;
		protected internal IntPtr FXSQLVAR;
		protected internal TXSQLVARType FXSQLVARType;

		public void Free()
		{
		}

		public TSQLVARAccessor(TSQLDA AOwner)
		{
			FOwner = AOwner;
		}

		/// <summary>Bytes of one XSQLVAR of the layout.</summary>
		public static int XSQLVAR_LENGTH(TXSQLVARType XSQLVARType)
		{
			int Size = DataOffset(XSQLVARType) + 2 * IntPtr.Size + 4 * (2 + NameLength(XSQLVARType));
			return (Size + IntPtr.Size - 1) / IntPtr.Size * IntPtr.Size;
		}

		/// <summary>Bytes of the XSQLDA header before the first XSQLVAR.</summary>
		public static int XSQLDA_HEADER_LENGTH()
		{
			return (20 + IntPtr.Size - 1) / IntPtr.Size * IntPtr.Size;
		}

		private static int NameLength(TXSQLVARType XSQLVARType)
		{
			return XSQLVARType == TXSQLVARType.vtGDS7 ? 68 : 32;
		}

		private static int DataOffset(TXSQLVARType XSQLVARType)
		{
			return XSQLVARType == TXSQLVARType.vtGDS7 ? (12 + IntPtr.Size - 1) / IntPtr.Size * IntPtr.Size : 8;
		}

		public void SetXSQLVAR(IntPtr XSQLVAR, TXSQLVARType XSQLVARType)
		{
			FXSQLVAR = XSQLVAR;
			FXSQLVARType = XSQLVARType;
		}

		private bool IsGDS7
		{
			get { return FXSQLVARType == TXSQLVARType.vtGDS7; }
		}

		/// <summary>The column's type without its NULL flag (the low bit, see IsNullable); set as written.</summary>
		public short sqltype
		{
			get { return (short)(Marshal.ReadInt16(FXSQLVAR, 0) & ~1); }
			set { Marshal.WriteInt16(FXSQLVAR, 0, value); }
		}

		public short sqlscale
		{
			get { return Marshal.ReadInt16(FXSQLVAR, 2); }
			set { Marshal.WriteInt16(FXSQLVAR, 2, value); }
		}

		/// <summary>Precision of a numeric column; the vtGDS layout has none (0).</summary>
		public short sqlprecision
		{
			get { return IsGDS7 ? Marshal.ReadInt16(FXSQLVAR, 4) : (short)0; }
			set { if (IsGDS7) Marshal.WriteInt16(FXSQLVAR, 4, value); }
		}

		public short sqlsubtype
		{
			get { return Marshal.ReadInt16(FXSQLVAR, IsGDS7 ? 6 : 4); }
			set { Marshal.WriteInt16(FXSQLVAR, IsGDS7 ? 6 : 4, value); }
		}

		public ushort sqllen
		{
			get { return IsGDS7 ? (ushort)Marshal.ReadInt32(FXSQLVAR, 8) : (ushort)Marshal.ReadInt16(FXSQLVAR, 6); }
			set
			{
				if (IsGDS7)
					Marshal.WriteInt32(FXSQLVAR, 8, value);
				else
					Marshal.WriteInt16(FXSQLVAR, 6, unchecked((short)value));
			}
		}

		public IntPtr sqldata
		{
			get { return Marshal.ReadIntPtr(FXSQLVAR, DataOffset(FXSQLVARType)); }
			set { Marshal.WriteIntPtr(FXSQLVAR, DataOffset(FXSQLVARType), value); }
		}

		public IntPtr sqlind
		{
			get { return Marshal.ReadIntPtr(FXSQLVAR, DataOffset(FXSQLVARType) + IntPtr.Size); }
			set { Marshal.WriteIntPtr(FXSQLVAR, DataOffset(FXSQLVARType) + IntPtr.Size, value); }
		}

		/// <summary>The Index-th name of the slot (0 sqlname, 1 relname, 2 ownname, 3 aliasname): a length, then the bytes.</summary>
		private string GetName(int Index)
		{
			int Offset = DataOffset(FXSQLVARType) + 2 * IntPtr.Size + Index * (2 + NameLength(FXSQLVARType));
			int Length = Math.Min(Math.Max((int)Marshal.ReadInt16(FXSQLVAR, Offset), 0), NameLength(FXSQLVARType));
			byte[] Bytes = new byte[Length];
			Marshal.Copy(new IntPtr(FXSQLVAR.ToInt64() + Offset + 2), Bytes, 0, Length);
			return Encoding.UTF8.GetString(Bytes).TrimEnd(' ', '\0');
		}

		public string sqlname
		{
			get { return GetName(0); }
		}

		public string relname
		{
			get { return GetName(1); }
		}

		public string ownname
		{
			get { return GetName(2); }
		}

		public string aliasname
		{
			get { return GetName(3); }
		}

		public string GetAliasName()
		{
			return aliasname;
		}

		public int GetSqlScale()
		{
			return sqlscale;
		}

		/// <summary>The column may be NULL: the low bit of sqltype.</summary>
		public bool IsNullable
		{
			get { return (Marshal.ReadInt16(FXSQLVAR, 0) & 1) != 0; }
		}
	}
}
