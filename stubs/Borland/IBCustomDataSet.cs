// Stand-in for the rest of TIBDSBlobStream (InterBase Express unit Borland.Vcl.IBCustomDataSet), whose
// class reference is in 004_Devart/src/Borland/Vcl/TIBDSBlobStream.cs: a field's view of its blob
// stream. Opened for writing, the blob starts empty.
using System;

namespace Borland.Vcl
{
    public partial class TIBDSBlobStream : TStream, IDisposable
    {
        private readonly TField FField;
        private readonly TIBBlobStream FBlobStream;

        public TIBDSBlobStream(TField AField, TIBBlobStream ABlobStream, TBlobStreamMode Mode)
        {
            FField = AField;
            FBlobStream = ABlobStream;
            FBlobStream.Position = 0;
            if (Mode == TBlobStreamMode.bmWrite) FBlobStream.Size = 0;
        }

        public override int Read(byte[] Buffer, int Offset, int Count) { return FBlobStream.Read(Buffer, Offset, Count); }
        public override int Write(byte[] Buffer, int Offset, int Count) { return FBlobStream.Write(Buffer, Offset, Count); }
        public override long Seek(long Offset, TSeekOrigin Origin) { return FBlobStream.Seek(Offset, Origin); }
        protected internal override void SetSize(long NewSize) { FBlobStream.Size = NewSize; }
    }
}
