using System;
using System.Runtime.InteropServices;
using Devart.Dac.Units;

namespace Devart.Dac
{
    // Base members that the ODBC-based providers (ODBCDac and those built on it) call.

    public partial class TCRTransaction
    {
        /// <summary>True when this object opened the server transaction itself.</summary>
        protected internal bool FNativeTransaction;

        protected internal virtual void CheckActive()
        {
            if (!FActive)
                throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(DAConsts), DAConsts.SNotInTransaction));
        }
    }

    public partial class TData
    {
        /// <summary>Trailing blanks of fixed-length character columns are cut when read.</summary>
        public bool TrimFixedChar = true;

        public partial class MetaClass
        {
            public virtual bool IsBlobFieldType(ushort DataType)
            {
                return MemData.IsBlobFieldType(DataType);
            }
        }

        /// <summary>
        /// Whether a field whose indicator says NULL is still NULL: a blob field that holds data
        /// is not.
        /// </summary>
        protected internal bool GetNullByBlob(ushort FieldNo, IntPtr RecBuf)
        {
            TFieldDesc Field = Fields[FieldNo - 1];
            if (!MemData.IsBlobFieldType(Field.DataType))
                return true;
            TBlob Blob = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(RecBuf, Field.Offset)) as TBlob;
            return Blob == null || Blob.Size == 0;
        }
    }
}

namespace Devart.Dac.Units
{
    /// <summary>Unit DASQLMonitor (TCustomDASQLMonitor); the unit classes of the providers start it.</summary>
    public sealed class DASQLMonitor
    {
    }
}
