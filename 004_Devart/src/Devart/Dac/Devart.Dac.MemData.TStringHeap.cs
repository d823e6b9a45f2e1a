using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Devart.Dac.Units;

namespace Devart.Dac
{
    /// <summary>
    /// Unmanaged buffers for the values that do not fit in a record (long strings and bytes): the
    /// record keeps the buffer's address, the heap owns the buffer until DisposeBuf or Clear.
    /// </summary>
    [TUnitName("Devart.Dac.MemData")]
    public partial class TStringHeap : IDisposable
    {
        protected internal HashSet<IntPtr> FBuffers = new HashSet<IntPtr>();
        protected internal bool Disposed_;

        public TStringHeap()
        {
        }

        public IntPtr NewBuf(int Size)
        {
            IntPtr Result = MemUtils.AllocValueBuffer(Size);
            lock (FBuffers)
                FBuffers.Add(Result);
            return Result;
        }

        public void DisposeBuf(IntPtr Buf)
        {
            if (Buf == IntPtr.Zero)
                return;
            bool Owned;
            lock (FBuffers)
                Owned = FBuffers.Remove(Buf);
            if (Owned)
                MemUtils.FreeValueBuffer(Buf);
        }

        /// <summary>
        /// Copies an ANSI string of Len bytes (Len -1: up to its terminating zero) into a new
        /// zero-terminated buffer; Trim drops the trailing blanks of fixed-length values.
        /// </summary>
        public IntPtr AllocStr(IntPtr Str, bool Trim, int Len = -1)
        {
            if (Len < 0)
                Len = MemUtils.StrLen(Str);
            if (Trim)
                while (Len > 0 && Marshal.ReadByte(Str, Len - 1) == 32)
                    Len--;
            IntPtr Result = NewBuf(Len + 1);
            MemUtils.CopyBuffer(Str, Result, Len);
            Marshal.WriteByte(Result, Len, 0);
            return Result;
        }

        public IntPtr AllocStr(IntPtr Str)
        {
            return AllocStr(Str, false, -1);
        }

        /// <summary>
        /// Same as AllocStr for UTF-16 text; Len counts characters.
        /// </summary>
        public IntPtr AllocWideStr(IntPtr Str, bool Trim, int Len = -1)
        {
            if (Len < 0)
                Len = MemUtils.StrLenW(Str);
            if (Trim)
                while (Len > 0 && Marshal.ReadInt16(Str, (Len - 1) * 2) == 32)
                    Len--;
            IntPtr Result = NewBuf((Len + 1) * 2);
            MemUtils.CopyBuffer(Str, Result, Len * 2);
            Marshal.WriteInt16(Result, Len * 2, 0);
            return Result;
        }

        public IntPtr AllocWideStr(IntPtr Str)
        {
            return AllocWideStr(Str, false, -1);
        }

        public void Clear()
        {
            lock (FBuffers)
            {
                foreach (IntPtr Buf in FBuffers)
                    MemUtils.FreeValueBuffer(Buf);
                FBuffers.Clear();
            }
        }

        public bool Empty
        {
            get { lock (FBuffers) return FBuffers.Count == 0; }
        }

        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                Clear();
                Disposed_ = true;
            }
        }

        public void Free()
        {
            Dispose();
        }
    }
}
