/*
 * Gives stream access to the blob of one field in the dataset's active record. The constructor
 * finds the record buffer and the TBlob that the field's slot holds. Read, Write, Seek and SetSize
 * then work on that blob at FPosition, and Dispose publishes any change to the record and the
 * dataset. A Unicode blob is swapped for an ANSI working copy at construction and written back
 * only in Dispose, so edits reach the record only once the stream is disposed. When there is no
 * active record buffer or no blob, FBlob stays null, reads and writes return 0 and Dispose changes
 * nothing.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace Devart.Dac
{
    /// <summary>
    /// Stream over the blob of a field in the active record of a TMemDataSet. Opening it for
    /// writing in edit mode keeps the old value so that Cancel restores it; bmWrite empties the
    /// blob first.
    /// </summary>
    public partial class TBlobStream
    {
        protected internal TBlobField FField;
        protected internal TMemDataSet FDataSet;
        protected internal TBlob FBlob;
        protected internal TBlobStreamMode FMode;
        protected internal long FPosition;
        /// <summary>
        /// Set by bmWrite, Write and SetSize, each only when FBlob exists; Dispose touches the
        /// record only when it is true.
        /// </summary>
        protected internal bool FModified;
        protected internal bool Disposed_;
        /// <summary>
        /// The record's own Unicode blob while FBlob is its ANSI working copy; null otherwise.
        /// </summary>
        protected internal TBlob FWideBlob;
        protected internal IntPtr FRecBuf;
        protected internal TFieldDesc FFieldDesc;

        public TBlobStream(TBlobField Field, TBlobStreamMode Mode)
        {
            FField = Field;
            FMode = Mode;
            FDataSet = (TMemDataSet)Field.DataSet;
            // Without a current record buffer, FFieldDesc and FBlob are left unset and the stream
            // works on nothing.
            if (FDataSet.GetActiveRecBuf(out FRecBuf))
            {
                FFieldDesc = FDataSet.GetFieldDesc(Field);
                FBlob = FDataSet.Data.GetObject(FFieldDesc, FRecBuf) as TBlob;
            }
            if (FBlob != null && Mode != TBlobStreamMode.bmRead)
            {
                // Rollback is enabled before bmWrite clears the blob, so the value kept for Cancel
                // is the one from before this stream.
                if (FDataSet.State == TDataSetState.dsEdit)
                    FBlob.EnableRollback();
                if (Mode == TBlobStreamMode.bmWrite)
                {
                    FBlob.Clear();
                    FModified = true;
                }
            }
            // The memo fields hold ANSI text: a Unicode blob is read and written in its ANSI form.
            if (FBlob != null && FBlob.IsUnicode)
            {
                // The ANSI copy is taken after any bmWrite Clear, so in that mode it starts empty
                // too.
                FWideBlob = FBlob;
                FBlob = new TBlob(false);
                FBlob.AsBytes = FWideBlob.AsAnsiString.Data;
            }
        }

        public override int Read(byte[] Buffer, int Offset, int Count)
        {
            if (FBlob == null || Count <= 0)
                return 0;
            // The blob reads into unmanaged memory, so a Count-byte block is borrowed here and
            // freed in finally even when Read throws.
            IntPtr Tmp = Marshal.AllocHGlobal(Count);
            try
            {
                int Result = (int)FBlob.Read((uint)FPosition, (uint)Count, Tmp);
                // Only the count that FBlob.Read reports is copied and added to FPosition, so a
                // short read advances the position only by what was delivered.
                Marshal.Copy(Tmp, Buffer, Offset, Result);
                FPosition += Result;
                return Result;
            }
            finally
            {
                Marshal.FreeHGlobal(Tmp);
            }
        }

        public override int Write(byte[] Buffer, int Offset, int Count)
        {
            if (FBlob == null || Count <= 0)
                return 0;
            IntPtr Tmp = Marshal.AllocHGlobal(Count);
            try
            {
                Marshal.Copy(Buffer, Offset, Tmp, Count);
                // The data goes in at FPosition and the position moves by the full Count.
                FBlob.Write((uint)FPosition, (uint)Count, Tmp);
                FPosition += Count;
                FModified = true;
                return Count;
            }
            finally
            {
                Marshal.FreeHGlobal(Tmp);
            }
        }

        public override long Seek(long Offset, TSeekOrigin Origin)
        {
            // Size matters only for soEnd: for example, a 100-byte blob with Offset -10 from the
            // end gives position 90. The position is stored and returned as computed.
            long Size = FBlob != null ? FBlob.Size : 0;
            switch (Origin)
            {
                case TSeekOrigin.soBeginning:
                    FPosition = Offset;
                    break;
                case TSeekOrigin.soCurrent:
                    FPosition += Offset;
                    break;
                default:
                    FPosition = Size + Offset;
                    break;
            }
            return FPosition;
        }

        protected internal override void SetSize(long NewSize)
        {
            if (FBlob != null)
            {
                FBlob.Size = (uint)NewSize;
                // Resizing counts as a change, so Dispose publishes it even without a Write.
                FModified = true;
            }
        }

        public override void Dispose()
        {
            if (!Disposed_)
            {
                // The flag is set first, so a second Dispose does nothing even if publishing below
                // throws.
                Disposed_ = true;
                if (FModified)
                {
                    // The ANSI working copy goes back into the record's Unicode blob before the
                    // null flag is derived from the size.
                    if (FWideBlob != null)
                        FWideBlob.AsAnsiString = FBlob.AsAnsiString;
                    // An empty blob, for example after bmWrite with no Write, leaves the field
                    // null; any content clears the null flag.
                    FDataSet.Data.SetNull(FFieldDesc.FieldNo, FRecBuf, FBlob.Size == 0);
                    // The field is marked modified and a deFieldChange event is raised so the
                    // dataset picks up the new value.
                    FField.Modified = true;
                    FDataSet.DataEvent(TDataEvent.deFieldChange, FField);
                }
            }
        }
    }
}
